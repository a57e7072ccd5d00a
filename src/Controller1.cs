/*
 * Moves a player character from the Horizontal1 and Vertical1 axes, read from the touch controls
 * or the standard input manager depending on MobileControls. Update turns the character and
 * FixedUpdate moves it, sets the animator flags and changes global gravity. Jump and RunState are
 * public entry points. Trigger contacts with the food corner, water, cars and coins go to
 * GameManager for level completion, game over, health and earnings. Start caches the Animator and
 * Rigidbody, so it has to run before anything else.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Controller1 : MonoBehaviour {
	public float inputDelay = 0.1f;
	public float forwardValue = 12f;
	public float rotateValue = 100f;
	public float speed = 3f;
	/// <summary>
	/// Assigned in Start, so it holds the most recently started Controller1.
	/// </summary>
	public static Controller1 instance;
	public GameObject[] Hats;
	Animator anim;
	public Quaternion TargetRotation {
	
		get { return targetRotation; }
	}
	/// <summary>
	/// The accumulated heading, seeded from the starting rotation and changed only in Turn.
	/// </summary>
	Quaternion targetRotation;
	Rigidbody rBody;
	float forwardInput, turnInput;
	/// <summary>
	/// Resets with each new object, and its value replaces the coinCounter PlayerPref on every
	/// pickup.
	/// </summary>
	int coincounter;
	int count;
	public bool MobileControls;
	Vector3 movement;
	float distanceToGround;
	bool run;
	bool jump;
	public Collider housecolinfo;
	Transform spawnfruit;
	GameObject Fruit;
	Collider FruitCol;
	public AudioClip Pickclip;
	int Berrycount, applecount, nutsCount, cheesecount;

	void Start () {
		instance = this;
		distanceToGround = GetComponent<CapsuleCollider> ().bounds.extents.y;
	
		anim = GetComponent<Animator> ();
	
		targetRotation = transform.rotation;
	
		if (GetComponent<Rigidbody> ()) {
		
			rBody = GetComponent<Rigidbody> ();
		
		} else {
		
			Debug.LogError ("The Character needs a Rigidbody");
		
		}
	
		forwardInput = turnInput = 0;
	}

	void GetInput () {
	
		if (MobileControls) {
		
			turnInput = CrossPlatformInputManager.GetAxis ("Horizontal1");
			forwardInput = CrossPlatformInputManager.GetAxis ("Vertical1");
		
		} else {
			
			forwardInput = Input.GetAxis ("Vertical1");
			turnInput = Input.GetAxis ("Horizontal1");
		}
	}
	
	void Update () {
	
		GetInput ();
	
		// Idle input pins a grounded character in place and adds extra downward acceleration in
		// the air.
		if (forwardInput == 0 && turnInput == 0) {
		
			if (IsGrounded ()) {
			
				rBody.velocity = Vector3.zero;
			
			} else {
			
				rBody.AddForce (Physics.gravity, ForceMode.Acceleration);
			}
		
			anim.SetBool ("IsWalking", false);
		
		} else {
		
			Turn ();
		
		}
	
	}
	void FixedUpdate () {
	
		if (forwardInput == 0 && turnInput == 0) {
		
			if (IsGrounded ()) {
			
				rBody.velocity = Vector3.zero;
			
			} else {
			
				rBody.AddForce (Physics.gravity, ForceMode.Acceleration);
			
			}
		
			anim.SetBool ("IsWalking", false);
		
		} else {
		
			Walk ();
		
		}
		
		// Runs even with no input, so the idle branch keeps gravity at -100 while the player
		// stands still.
		Animating (forwardInput, turnInput);

	}

	void Walk () {
	
		// Input at or below inputDelay in magnitude is ignored. The step is local Z, so at walking
		// speed 0.85 and full input the character covers 0.85 units per second.
		if (Mathf.Abs (forwardInput) > inputDelay) {
		
			transform.Translate (0, 0, (forwardInput * forwardValue)*Time.deltaTime);
		
		} else if (IsGrounded ()) {
		
			rBody.velocity = Vector3.zero;
		
		} else {
		
			rBody.AddForce (Physics.gravity, ForceMode.Acceleration);
		
		}
	
	}

	void Turn () {
	
		// Yaw grows by rotateValue degrees per second times input. At 100 with full input over
		// 0.02 s, that is 2 degrees.
		targetRotation *= Quaternion.AngleAxis (rotateValue * turnInput * Time.deltaTime, Vector3.up);
	
		transform.rotation = targetRotation;
	
	}
	
	bool IsGrounded () {
	
		// Any collider within 0.15 units below the pivot counts as ground, unless the body is rising
		// from a jump.
		return rBody.velocity.y <= 0 && Physics.Raycast (transform.position, -Vector3.up, 0.15f);
	}

	public void Jump()
	{
		// Allowed when grounded, or while running until something clears IsJumping, which makes
		// one midair jump possible.
		if (IsGrounded () ||  (run==true && anim.GetBool("IsJumping")==false)) 
		{
		
			anim.SetBool ("IsJumping", true);
			// Sets the velocity to 5 straight up, removing any horizontal velocity.
			rBody.velocity = Vector3.up*5;
		}
	}
	/// <summary>
	/// Toggles run mode, which takes effect on the next forward input.
	/// </summary>
	public void RunState()
	{
		if (run==false)
		{

			run = true;

		} 
		else 
		{
			run = false;
		}
	}
	void OnCollisionEnter(Collision col)
	{
		// Any collision clears the jump flag.
		anim.SetBool ("IsJumping", false);
	}
	void Animating (float v,float h) {
		if (v == 0) {
		
			anim.SetBool ("IsWalking", false);
			anim.SetBool ("IsWalkBack", false);
			anim.SetBool ("IsRunning", false);
			anim.SetBool ("IsJumping", false);
		// Gravity is global: -100 while there is no forward input and -9.81 while moving forward,
		// and it applies to every rigidbody in the scene.
		Physics.gravity=new Vector3(0,-100f,0);
		} else if (v > 0) {
			Physics.gravity=new Vector3(0,-9.81f,0);
			if (run==true) {
			
				anim.SetBool ("IsRunning", true);
				// The running speed is 5 and the walking speed is 0.85. Both replace the inspector
				// value of forwardValue.
				forwardValue = 5f;
				anim.SetBool ("IsWalking", false);
				anim.SetBool ("IsWalkBack", false);
				
			}else{
			
				anim.SetBool ("IsRunning", false);
				forwardValue = 0.85f;
				anim.SetBool ("IsWalking", true);
				anim.SetBool ("IsWalkBack", false);
			}
			
		}

		else
		{

			// Walking backward turns off run mode and leaves gravity unchanged.
			run=false;
			anim.SetBool ("IsWalking", false);
			anim.SetBool ("IsWalkBack", true);
			anim.SetBool ("IsJumping", false);
		}
		if(h!=0)
		{
			anim.SetBool ("IsWalking", true);
		}
}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="foodCorner")
		{
			housecolinfo=col;
			// Completion is queued for 1 s later. Level 0 also destroys the corner, while level 1
			// needs an object tagged catfollow.
			if(GameManager.Instance.currentLevel==0)
			{
				Invoke ("OnLevelCompleteFun", 1f);
				Destroy (col.gameObject);
			}
			else if(GameManager.Instance.currentLevel==1)
			{
				Invoke ("OnLevelCompleteFun", 1f);

				GameObject.FindGameObjectWithTag ("catfollow").GetComponent<Animator> ().StopPlayback ();
			} }
		else if(col.gameObject.tag=="water")
		{
			Invoke ("OnGameOver", .5f);
		}
		else if(col.gameObject.tag=="cars")
		{
			GameManager.Instance.HealthMinusText.SetActive (true);
			// Each car hit takes 0.05 of health, so 20 hits empty a full bar, and game over
			// follows 1 s after the bar reaches zero.
			GameManager.Instance.PlayerFill.fillAmount -= .05f;
			Invoke ("HealthAnimFalse", 1.2f);
			if(GameManager.Instance.PlayerFill.fillAmount<=0)
			{
				Invoke ("OnGameOver", 1f);
			}
		}
		else if(col.gameObject.tag=="Coins")
		{
			col.gameObject.SetActive (false);
			coincounter = coincounter + 1;
			GameManager.Instance.Coines.gameObject.GetComponent<AudioSource> ().Play ();
			
			PlayerPrefs.SetInt ("coinCounter", coincounter);
			GameManager.Instance.GamePlayEarnings.text = coincounter.ToString ();
		}
		else if(col.gameObject.tag=="Berry" || col.gameObject.tag=="nuts" || col.gameObject.tag=="apple" || col.gameObject.tag=="cheese")
		{
			FruitCol=col;
			GameManager.Instance.eatButton.GetComponent<Button> ().interactable = true;
			GameManager.Instance.CollectBtn.GetComponent<Button> ().interactable = true;
		}
	}

	/// <summary>
	/// Adds 0.15 health, hides the eaten item, locks the eat and collect buttons, and schedules
	/// cleanup after 1 s and ReSpawnFruits after 15 s.
	/// </summary>
	public void OnEatFun()
	{

		GetComponent<AudioSource> ().clip = Pickclip;
		GetComponent<AudioSource> ().Play ();
		GameManager.Instance.myplayer.GetComponent<Animator> ().SetBool ("IsEating", true);
		GameManager.Instance.PlayerFill.fillAmount += .15f;
		GameManager.Instance.HealthAnimText.SetActive (true);
		FruitCol.gameObject.SetActive (false);

		GameManager.Instance.eatButton.GetComponent<Button> ().interactable = false;
		GameManager.Instance.CollectBtn.GetComponent<Button> ().interactable = false;

		Invoke ("HealthAnimFalse", 1f);
		Invoke ("ReSpawnFruits", 15);
	}
	void ReSpawnFruits()
	{
		FruitCol.gameObject.SetActive (true);
	}
	/// <summary>
	/// Shared cleanup for the gain and loss texts and the eating flag.
	/// </summary>
	void HealthAnimFalse()
	{
		GameManager.Instance.HealthAnimText.SetActive (false);
		GameManager.Instance.HealthMinusText.SetActive (false);
		GameManager.Instance.myplayer.GetComponent<Animator> ().SetBool ("IsEating", false);
	}
	


	void OnLevelCompleteFun()
	{
	
		GameManager.Instance.LevelCompletefunction ();

	}
	void OnGameOver()
	{
		GameManager.Instance.GameOver ();
		// The player is destroyed right after GameManager handles game over.
		Destroy (gameObject);
	}



}
