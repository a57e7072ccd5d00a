/*
 * Damages the player while they stay inside this enemy's trigger, at most once per half-second, by
 * an amount chosen from the parent's tag. Damage only applies while Attack.instance.Attacked is
 * true. When health reaches zero it calls GameManager.ExtraTimeFunction once and sets gameover.
 * The static instance holds the most recently started enemy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyAttack : MonoBehaviour {
	private float LifeLower = .5f;
	public static EnemyAttack instance;
	float PlayerDamage =0.01f;
	public AudioClip damageclip;
	public bool AttackPlayer;
	public bool gameover;
	public bool isDead;
	AudioSource playerDeathsound;
	void Start()
	{
		instance = this;
	}
		
	float timer=0f;	
	void OnTriggerStay(Collider col)
	{
		// The timer grows only while the player stays, so other colliders in the trigger do not
		// bring the next hit sooner.
		if (col.gameObject.tag == "Player") timer += Time.deltaTime;
		// A tag not listed keeps the previous damage value, which is 0.01 at first.
		if (transform.parent.tag == "squirrel") {
			PlayerDamage = .022f;
		}else  if (transform.parent.tag == "spider") {
			PlayerDamage = .015f;
		}else  if (transform.parent.tag == "snake") {
			PlayerDamage = .02f;
		}
			else  if (transform.parent.tag == "lobster") {
			PlayerDamage = .012f;
		}else  if (transform.parent.tag == "mouse") {
			PlayerDamage = .012f;
		}
		else  if (transform.parent.tag == "frog") {
			PlayerDamage = .012f;
		}else  if (transform.parent.tag == "turtle") {
			PlayerDamage = .026f;
		}else  if (transform.parent.tag == "duck") {
			PlayerDamage = .015f;
		}
		else  if (transform.parent.tag == "eagle") {
			PlayerDamage = .015f;
		}else  if (transform.parent.tag == "rabbit") {
			PlayerDamage = .015f;
		}
		else  if (transform.parent.tag == "chicken") {
			PlayerDamage = .012f;
		}
		if(col.gameObject.tag=="Player" && Attack.instance.Attacked==true)
		{
			playerDeathsound = col.gameObject.GetComponent<AudioSource> ();
			// LifeLower is 0.5. With damage 0.026, a full bar takes 39 hits, about 20 s of
			// standing in range.
			if(timer>LifeLower)
			{
				AttackPlayer = true;
				GameManager.Instance.PlayerFill.fillAmount -= PlayerDamage;
				
				GetComponent<AudioSource> ().clip = damageclip;
				GetComponent<AudioSource> ().Play ();
				Invoke ("redimgfun", 0.5f);
				timer = 0;
                    

                    if (GameManager.Instance.PlayerFill.fillAmount <= 0)
                    {
					playerDeathsound.Play ();

					// gameover blocks repeated ExtraTimeFunction calls while health stays at zero.
					// It is cleared again only when a hit leaves health above zero and isDead is
					// false.
					if(gameover==false)
					{

					GameManager.Instance.ExtraTimeFunction ();

						if(isDead ==false)
					{
							gameover = true;

					}

					Time.timeScale = 1;

				}
                    }

                    else
                    {

					if(isDead ==false)
					{
					gameover = false;
					}
				

                    }
				

				
			}
		}

	}	


	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="Player")
		{

			playerDeathsound = col.gameObject.GetComponent<AudioSource> ();
		}
	}
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag=="Player")
		{
            // Leaving the trigger hides the red overlay and clears AttackPlayer.
            GameManager.Instance.AttackedredImg.gameObject.SetActive(false);

            AttackPlayer = false;


		}

	}

	void redimgfun()
	{
		playerDeathsound.Play ();
        GameManager.Instance.AttackedredImg.gameObject.SetActive(false);

        playerDeathsound.Stop ();
	}




}
