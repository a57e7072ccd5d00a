/*
 * Moves the player character from the Horizontal1 and Vertical1 axes, read from the cross-platform
 * touch controls when MobileControls is set and from the standard input manager otherwise. Update
 * reads input and turns the character. FixedUpdate moves it along its facing, sets the walk, run
 * and walk-back animator flags, and changes the global gravity. Jump and RunState are public entry
 * points. Trigger contacts are passed to GameManager for health, coins, level completion and game
 * over, or to StuntGameManager for obstacle-course events. Start must run first, because it caches
 * the Animator and Rigidbody that every other method uses.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Controller : MonoBehaviour {
	public float inputDelay = 0.1f;
	public float forwardValue = 12f;
	public float rotateValue = 100f;
	public float speed = 3f;
	/// <summary>
	/// Assigned in Start, so it holds the most recently started Controller.
	/// </summary>
	public static Controller instance;
	public GameObject[] Hats;
	Animator anim;
	public Quaternion TargetRotation {
	
		get { return targetRotation; }
	}
	/// <summary>
	/// The accumulated heading. Start seeds it from the starting rotation, and after that only Turn
	/// changes it, writing it straight to the transform.
	/// </summary>
	Quaternion targetRotation;
	Rigidbody rBody;
	float forwardInput, turnInput;
	/// <summary>
	/// Starts at 0 for each new player object. Each pickup writes it over the coinCounter
	/// PlayerPref, so the saved value is this run's count, not a running total.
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
	
		// With no input at all, a grounded character has its velocity zeroed so it does not slide.
		// An airborne one gets an extra gravity acceleration on top of normal gravity.
		if (forwardInput == 0 && turnInput == 0) {
		
			if (IsGrounded ()) {
			
				rBody.velocity = Vector3.zero;
			
			} else {
			
				rBody.AddForce (Physics.gravity, ForceMode.Acceleration);
			}
		
			anim.SetBool ("IsWalking", false);
		
		} else {
		
			// Only turning happens per frame here; translation is left to FixedUpdate.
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
		
		// Runs every physics step, even when idle, so the animator flags, forwardValue and
		// Physics.gravity always follow the latest input.
		Animating (forwardInput, turnInput);

	}

	void Walk () {
	
		// Forward input whose magnitude is at or below inputDelay counts as none. With 0.1, an
		// axis value of 0.05 moves nothing. Translate works on local Z, so negative input walks
		// backward; at forwardValue 2 and full input the step is 2 units per second.
		if (Mathf.Abs (forwardInput) > inputDelay) {
		
			transform.Translate (0, 0, (forwardInput * forwardValue)*Time.deltaTime);
		
		} else if (IsGrounded ()) {
		
			rBody.velocity = Vector3.zero;
		
		} else {
		
			rBody.AddForce (Physics.gravity, ForceMode.Acceleration);
		
		}
	
	}

	void Turn () {
	
		// Each frame adds rotateValue degrees per second scaled by input. At 100 with input 0.5
		// over a 0.02 s frame, the heading turns by 1 degree.
		targetRotation *= Quaternion.AngleAxis (rotateValue * turnInput * Time.deltaTime, Vector3.up);
	
		transform.rotation = targetRotation;
	
	}
	
	bool IsGrounded () {
	
		// Counts as grounded when any collider lies within 0.15 units straight below the transform
		// position and the body is not rising, so a jump just begun is not pinned to the ground. No
		// layer mask is applied.
		return rBody.velocity.y <= 0 && Physics.Raycast (transform.position, -Vector3.up, 0.15f);
	}

	public void Jump()
	{
		// Jumping is allowed when grounded, or while running as long as IsJumping is clear. A
		// running character can therefore jump in midair until a collision or idle input clears
		// the flag.
		if (IsGrounded () ||  (run==true && anim.GetBool("IsJumping")==false)) 
		{
		
			anim.SetBool ("IsJumping", true);
			// Replaces the whole velocity, so horizontal velocity is dropped and the vertical
			// speed becomes 10.
			rBody.velocity = Vector3.up*10f;
		}
	}
	/// <summary>
	/// Toggles run mode. The change only shows in speed and animation on the next FixedUpdate that
	/// has forward input.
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
		// Any collision at all counts as landing and clears the jump flag.
		anim.SetBool ("IsJumping", false);
	}
	/// <summary>
	/// v is the forward input and h is the turn input.
	/// </summary>
	void Animating (float v,float h) {
		if (v == 0) {
		
			anim.SetBool ("IsWalking", false);
			anim.SetBool ("IsWalkBack", false);
			anim.SetBool ("IsRunning", false);
			anim.SetBool ("IsJumping", false);
		// With no forward input, gravity is raised to -100 so an idle character drops fast.
		// Physics.gravity is global, so every rigidbody in the scene feels it.
		Physics.gravity=new Vector3(0,-100f,0);
		} else if (v > 0) {
			Physics.gravity=new Vector3(0,-9.81f,0);
			if (run==true) {
			
				anim.SetBool ("IsRunning", true);
				// Running sets forwardValue to 5 units per second and walking sets it to 2. Either
				// one replaces the inspector value at the first forward input.
				forwardValue = 5;
				anim.SetBool ("IsWalking", false);
				anim.SetBool ("IsWalkBack", false);

		}else{
			
				anim.SetBool ("IsRunning", false);
				forwardValue = 2f;
				anim.SetBool ("IsWalking", true);
				anim.SetBool ("IsWalkBack", false);
			}
			
		}

		else
		{
			// Backward input cancels run mode, so RunState has to be toggled again after
			// reversing. Gravity keeps whatever value it had.
			run=false;
			anim.SetBool ("IsWalking", false);
			anim.SetBool ("IsWalkBack", true);
			anim.SetBool ("IsJumping", false);
	}
		// Turning in place also shows the walk animation.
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
			// The completion call is queued for 1 s later on both levels. Only level 0 destroys
			// the food corner; on level 1 it stays in place.
			if(GameManager.Instance.currentLevel==0)
			{
				Invoke ("OnLevelCompleteFun", 1f);
				Destroy (col.gameObject);
			}
			else if(GameManager.Instance.currentLevel==1)
			{
				Invoke ("OnLevelCompleteFun", 1f);

                    // Needs an object tagged catfollow in the scene for this call to succeed.
                    GameObject.FindGameObjectWithTag("catfollow").GetComponent<Animator>().StopPlayback();

            }
        }
		else if(col.gameObject.tag=="water")
		{
			// Game over comes 0.5 s later, and OnGameOver then destroys this player.
			Invoke ("OnGameOver", .5f);
		}
		else if(col.gameObject.tag=="cars")
		{
			GameManager.Instance.HealthMinusText.SetActive (true);
			// Each car contact takes 0.05 off the health bar, so 20 hits empty a full bar. Image
			// clamps fillAmount to the range 0 to 1.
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
		else if(col.gameObject.tag=="house" || col.gameObject.tag=="housecave")
		{
			housecolinfo=col;
			GameManager.Instance.homeButton.SetActive (true);
		}
		else if (col.gameObject.tag == "Net" || col.gameObject.tag== "Hurdle")
		{
			// Touching a net or hurdle ends the stunt run at once, with no delay.
			StuntGameManager.Instance.GameOver ();
		}
		else if (col.gameObject.tag == "HurdlePoint")
		{
			// Counts each time the trigger is entered, so going through the same point again adds
			// another point.
			StuntGameManager.Instance.HurdlePoints++;
		}
		else if (col.gameObject.tag == "StuntFinishPoint")
		{
			// The finish point is deactivated first so it cannot fire twice. The level is then
			// completed, 500 is added to the timer, and the timer text is made invisible.
			col.gameObject.SetActive (false);
			StuntGameManager.Instance.LevelCompletefunction ();
			StuntGameManager.Instance.Timer = StuntGameManager.Instance.Timer + 500;
			StuntGameManager.Instance.timertxt.color = Color.clear;
		
		}


	}

	/// <summary>
	/// Restores 0.15 of the health bar, hides the eaten item and disables the eat and collect
	/// buttons. HealthAnimFalse clears the text and the eating flag after 1 s, and ReSpawnFruits is
	/// invoked by name 15 s later.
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
	public void OnCollectFun()
	{
		FruitCol.gameObject.SetActive (false);
		if(FruitCol.gameObject.tag=="Berry")
		{
			Berrycount++;
			GameManager.Instance.BerryCollectimg.SetActive (true);
		}
		else if(FruitCol.gameObject.tag=="nuts")
		{
			nutsCount++;
			GameManager.Instance.nutsCollectImg.SetActive (true);
		}
		else if(FruitCol.gameObject.tag=="apple")
		{
			applecount++;
			GameManager.Instance.appleCollectImg.SetActive (true);
		}
		else if(FruitCol.gameObject.tag=="cheese")
		{
			cheesecount++;
			GameManager.Instance.cheeseCollectImg.SetActive (true);
		}
		GameManager.Instance.eatButton.GetComponent<Button> ().interactable = false;
		GameManager.Instance.CollectBtn.GetComponent<Button> ().interactable = false;
		Invoke ("ReSpawnFruits", 15);
	}
	/// <summary>
	/// Both the health-gain and health-loss texts end here, so car hits and eating share the same
	/// cleanup.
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
		// GameManager is told first, then the player object is removed, so no further input or
		// triggers come from it.
		Destroy (gameObject);
	}



}
