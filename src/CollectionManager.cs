/*
 * Runs a timed catching round: Update counts Timer down and, at zero, freezes time and calls
 * ExtraTimeFunction, which offers one 15-second extension through a rewarded ad before showing the
 * time-up panel. Trigger enter and exit keep one bool per tagged object true while that object
 * overlaps this collider, and CatchFun reads those bools in a fixed order to either award 20
 * Points for an item or end the round. Points live in PlayerPrefs, so the total carries across
 * rounds and sessions. UI buttons call the public methods, and scene changes go through the
 * delayed Loading coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class CollectionManager : MonoBehaviour
{
	public GameObject CoinAnimImg, ExtraTimePanel, GameOverPanel, TimeCompletePanel, PausePanel, loading, Tutorial1, Tutorial2, rewardedPanel;
	public GameObject pineapple, burger, banana, apple, lobster, spider, squirrel, snail, turtle, mouse, frog, waterMelon;
	/// <summary>
	/// Guards the time-up branch in Update. It is cleared when the timer expires so that branch
	/// runs once, and only ExtraTimeYes sets it back to true.
	/// </summary>
	bool Gameover = true;
	/// <summary>
	/// False until the first expiry, so ExtraTimeFunction offers extra time once and goes straight
	/// to the time-complete panel on the second expiry.
	/// </summary>
	bool extralivecheck;
	/// <summary>
	/// Each flag is true only while its tagged object is inside this trigger, and CatchFun acts on
	/// them.
	/// </summary>
	bool PineApple, Burger, Lobster, Banana, Mouse, Frog, Apple, Squirrel, Snail, WaterMelon, Spider, Turtle;
	public GameObject[] TwoExBtn;
	public Text timertxt, Earnings, TimePanelEarnings;
	/// <summary>
	/// Seconds left in the round, set in the Inspector and counted down with scaled time.
	/// </summary>
	public float Timer;
	int startPoints;
	public AudioClip CoinClip;
	AudioSource audio;
	Animator anim;
	void Start ()
	{
		// Time scale persists across scene loads, so it is reset here to make sure the round
		// starts running.
		Time.timeScale = 1f;
		// Shows the stored total, which reads as 0 when the key is missing.
		Earnings.text = PlayerPrefs.GetInt ("Points").ToString ();
		startPoints = PlayerPrefs.GetInt ("Points");
		anim = GetComponent<Animator>();
		audio = GetComponent<AudioSource>();
		audio.clip = CoinClip;
		GoogleAnalyticsV4.instance.LogScreen ("Pool Mini Game");
	}
	void Update()
	{
		Timer -= Time.deltaTime;
		// Example: a Timer of 75.6 gives minutes 75/60 = 1 and seconds 75 % 60 = "15", which
		// shows as "1:15". Seconds are not zero-padded, so 65.2 shows as "1:5".
		string minutes = ((int)Timer / 60).ToString();
		string seconds = ((int)Timer % 60).ToString();
		// While time is frozen, deltaTime is 0, so Timer stays at 0 and later frames take the else
		// branch, which shows "0:0".
		if(Timer <= 0 && Gameover)
		{
			timertxt.text = "0:0";
			Timer = 0;
			ExtraTimeFunction();
			// Freezing time also pauses every pending Invoke in this class, because Invoke runs on
			// scaled time.
			Time.timeScale = 0;
			AudioListener.volume = 0;
			Gameover = false;
		}
		else
		{
			// Nothing sets the colour back, so the text stays red even after extra time is added.
			if(Timer < 10)
			{
				timertxt.color = Color.red;
			}
			timertxt.text = minutes + ":" + seconds;
		}
	}
	/// <summary>
	/// Starts the catch animation and then handles at most one overlapping object. The Mouse,
	/// Banana, PineApple, Snail, WaterMelon, Apple and Burger flags are checked before the ending
	/// flags, so a catch while one of those overlaps a lobster still scores. Each scoring branch
	/// adds 20 to the stored Points, hides the object for 3 seconds of scaled time and shows the
	/// coin image for 0.75 s.
	/// </summary>
	public void CatchFun()
	{
		anim.SetBool("InAction",true);
		Invoke("ActionAnimFalse",0.5f);
		if(Mouse)
		{
		    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points")+20);
			Earnings.text =  PlayerPrefs.GetInt("Points").ToString();
			// Cleared here so that a second tap before the object leaves the trigger cannot score
			// the same object twice.
			Mouse=false;
			mouse.SetActive (false);
			Invoke("ActiveMouse",3);
			audio.Play();
			CoinAnimImg.SetActive(true);
			Invoke("CoinAnimFalse",0.75f);
		}
		else if(Banana)
		{
			PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points")+20);
			Earnings.text =  PlayerPrefs.GetInt("Points").ToString();
			Banana=false;
			banana.SetActive (false);
			Invoke("ActiveBanana",3);
			audio.Play();
			CoinAnimImg.SetActive(true);
			Invoke("CoinAnimFalse",0.75f);
		}
		else if(PineApple)
		{
			PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points")+20);
			Earnings.text =  PlayerPrefs.GetInt("Points").ToString();
			PineApple=false;
			pineapple.SetActive (false);
			Invoke("ActivePineApple",3);
			audio.Play();
			CoinAnimImg.SetActive(true);
			Invoke("CoinAnimFalse",0.75f);
		}
		else if(Snail)
		{
			PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points")+20);
			Earnings.text =  PlayerPrefs.GetInt("Points").ToString();
			Snail=false;
			snail.SetActive (false);
			Invoke("ActiveSnail",3);
			audio.Play();
			CoinAnimImg.SetActive(true);
			Invoke("CoinAnimFalse",0.75f);
		}
		else if(WaterMelon)
		{
			PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points")+20);
			Earnings.text =  PlayerPrefs.GetInt("Points").ToString();
			WaterMelon=false;
			waterMelon.SetActive (false);
			Invoke("ActiveMelon",3);
			audio.Play();
			CoinAnimImg.SetActive(true);
			Invoke("CoinAnimFalse",0.75f);
		}
		else if(Apple)
		{
			PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points")+20);
			Earnings.text =  PlayerPrefs.GetInt("Points").ToString();
			Apple=false;
			apple.SetActive (false);
			Invoke("ActiveApple",3);
			audio.Play();
			CoinAnimImg.SetActive(true);
			Invoke("CoinAnimFalse",0.75f);
		}
		else if(Burger)
		{
			PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points")+20);
			Earnings.text =  PlayerPrefs.GetInt("Points").ToString();
			Burger=false;
			burger.SetActive (false);
			Invoke("ActiveBurger",3);
			audio.Play();
			CoinAnimImg.SetActive(true);
			Invoke("CoinAnimFalse",0.75f);
		}
		else if(Lobster || Frog || Spider || Squirrel || Turtle)
		{
			GameOver ();
		}
	}
	/// <summary>
	/// Tag comparison is case-sensitive, so scene tags must match these strings exactly.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "mouse")
		{
			Mouse=true;
		}
		else if(col.gameObject.tag == "lobster")
		{
			Lobster = true;
			// The first lobster contact ever shows Tutorial2 and freezes time. The saved key stops
			// the tutorial from appearing again, and TutorialOffFun unfreezes time.
			if (PlayerPrefs.GetInt ("CollectionTutorial2") != 1) {
				Tutorial2.SetActive (true);
				Time.timeScale = 0;
				PlayerPrefs.SetInt ("CollectionTutorial2", 1);
			}
			}
		else if(col.gameObject.tag == "frog")
		{
			Frog=true;
		}
		else if(col.gameObject.tag == "Burger")
		{
			Burger=true;
		}
		else if(col.gameObject.tag == "Banana")
		{
			Banana=true;
		}
		else if(col.gameObject.tag == "PineApple")
		{
			PineApple=true;
			// The first pineapple contact ever shows Tutorial1 in the same way.
			if (PlayerPrefs.GetInt ("CollectionTutorial1") != 1) {
				Tutorial1.SetActive (true);
				Time.timeScale = 0;
				PlayerPrefs.SetInt ("CollectionTutorial1", 1);
			}
			}
		   else if(col.gameObject.tag == "Snail")
		{
			Snail=true;
		}
		else if(col.gameObject.tag == "spider")
		{
			Spider = true;
		}
		else if(col.gameObject.tag == "squirrel")
		{
			Squirrel = true;
		}
		else if(col.gameObject.tag == "turtle")
		{
			Turtle = true;
		}
		else if(col.gameObject.tag == "WaterMelon")
		{
			WaterMelon=true;
		}
		else if(col.gameObject.tag == "Apple")
		{
			Apple=true;
		}
	}
	/// <summary>
	/// Mirrors OnTriggerEnter so that each flag drops when its object leaves the trigger.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag == "mouse")
		{
			Mouse=false;
		}
		else if(col.gameObject.tag == "lobster")
		{
			Lobster = false;
		}
		else if(col.gameObject.tag == "frog")
		{
			Frog=false;
		}
		else if(col.gameObject.tag == "Burger")
		{
			Burger=false;
		}
		else if(col.gameObject.tag == "Banana")
		{
			Banana=false;
		}
		else if(col.gameObject.tag == "PineApple")
		{
			PineApple=false;
		}
		else if(col.gameObject.tag == "Snail")
		{
			Snail=false;
		}
		else if(col.gameObject.tag == "spider")
		{
			Spider = false;
		}
		else if(col.gameObject.tag == "squirrel")
		{
			Squirrel = false;
		}
		else if(col.gameObject.tag == "turtle")
		{
			Turtle = false;
		}
		else if(col.gameObject.tag == "WaterMelon")
		{
			WaterMelon=false;
		}
		else if(col.gameObject.tag == "Apple")
		{
			Apple=false;
		}
	}
	/// <summary>
	/// The item reactivators are called by name through Invoke from CatchFun, 3 seconds after a
	/// catch.
	/// </summary>
	void ActivePineApple()
	{
		pineapple.SetActive(true);
	}
	void ActiveApple()
	{
		apple.SetActive(true);
	}
	void ActiveBurger()
	{
		burger.SetActive(true);
	}
	void ActiveLobster()
	{
		lobster.SetActive(true);
	}
	void ActiveBanana()
	{
		banana.SetActive(true);
	}
	void ActiveSpider()
	{
		spider.SetActive(true);
	}
	void ActiveSquirrel()
	{
		squirrel.SetActive(true);
	}
	void ActiveMelon()
	{
		waterMelon.SetActive(true);
	}
	void ActiveSnail()
	{
		snail.SetActive(true);
	}
	void ActiveMouse()
	{
		mouse.SetActive(true);
	}
	void ActiveFrog()
	{
		frog.SetActive(true);
	}
	void ActiveTurtle()
	{
		turtle.SetActive(true);
	}
	/// <summary>
	/// Invoked 0.5 s after CatchFun sets InAction, which ends the catch animation state.
	/// </summary>
	void ActionAnimFalse()
	{
		anim.SetBool ("InAction", false);
	}
	void CoinAnimFalse()
	{
		CoinAnimImg.SetActive(false);
	}
	/// <summary>
	/// Does nothing once the time-complete panel is showing, so a late catch cannot also open the
	/// game-over panel.
	/// </summary>
	public void GameOver()
	{
		if (!TimeCompletePanel.activeInHierarchy) {
			GameOverPanel.SetActive (true);
			AudioListener.volume = 0;
			Time.timeScale = 0;
			GoogleAnalyticsV4.instance.LogScreen ("Game Over in Pool Mini Game");
		}
	}
	public void Pause()
	{
		AudioListener.volume = 0;
		Time.timeScale = 0;
		PausePanel.SetActive(true);
	}
	public void Resume()
	{
		AudioListener.volume = 1;
		Time.timeScale = 1;
		PausePanel.SetActive(false);
	}
	public void Restart()
	{
		Time.timeScale = 1;
		StartCoroutine (Loading ("Collection"));
	}
	public void Menu()
	{
		Time.timeScale = 1;
		AudioListener.volume = 1;
		loading.gameObject.SetActive (true);
		StartCoroutine (Loading ("Main Menu"));
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so timeScale is set to 1 first; otherwise a call made from
	/// a frozen panel would never finish. Both branches wait 4.5 seconds in total before loading,
	/// and volume is restored only after the first 3 seconds.
	/// </summary>
	IEnumerator Loading(string levelName)
	{
		Time.timeScale = 1;
		loading.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		loading.GetComponent<Image> ().color = Color.black;
		yield return new WaitForSeconds (1.5f);
		AudioListener.volume = 1;

		// The ad load is tried only when isAdsoff is 0 (a missing key also reads as 0) and the
		// target is not the main menu. Any exception it throws is caught, so the scene still
		// loads.
		if (PlayerPrefs.GetInt ("isAdsoff") == 0 && levelName!="Main Menu")
		{
			try
			{
				if(PlayerPrefs.GetInt("SpecialAdsOffer") == 1)
				{
					AdsHandler.Instance.LoadAd();
				}
			}
			catch
			{
				print ("abcd");
			}
			yield return new WaitForSeconds (1.5f);

			SceneManager.LoadScene (levelName);
		}
		else
		{
			yield return new WaitForSeconds (1.5f);

			SceneManager.LoadScene (levelName);
		}
	}
	/// <summary>
	/// The first call opens the extra-time offer. The second call, after the extra 15 seconds have
	/// also run out, shows the time-complete panel. The rewarded panel appears at most once ever:
	/// when Points reach 500, the RewardedPanelActive key records that it was shown.
	/// </summary>
	public void ExtraTimeFunction()
	{
		if(!extralivecheck)
		{
			ExtraTimePanel.SetActive(true);
			Earnings.text = PlayerPrefs.GetInt ("Points").ToString ();
			TimePanelEarnings.text = "Your Earnings: " + PlayerPrefs.GetInt ("Points").ToString ();
			extralivecheck=true;
		}
		else
		{
			ExtraTimePanel.SetActive(false);
			Earnings.text = PlayerPrefs.GetInt ("Points").ToString ();
			TimePanelEarnings.text = "Your Earnings: " + PlayerPrefs.GetInt ("Points").ToString ();
			TimeCompletePanel.SetActive(true);
			timertxt.enabled = false;
			if (PlayerPrefs.GetInt ("Points") >= 500 && !PlayerPrefs.HasKey ("RewardedPanelActive")) {
				rewardedPanel.SetActive (true);
				PlayerPrefs.SetInt ("RewardedPanelActive", 1);
			}
			GoogleAnalyticsV4.instance.LogScreen ("Time Up in Pool Mini Game");
		}
	}
	public void ExtraTimeYes()
	{
		// With no network, the button does nothing and the panel stays open with time frozen.
		// Re-arming Gameover sends the next expiry to the second branch of ExtraTimeFunction.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			UnityAdsHelper.ShowAd ("rewardedVideo");
			ExtraTimePanel.SetActive (false);
			Timer += 15;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Gameover = true;
		}
	}
	/// <summary>
	/// Matches the second branch of ExtraTimeFunction but restarts time. The timer text is hidden
	/// because Timer then falls below zero while Gameover stays false. Audio stays muted.
	/// </summary>
	public void ExtraTimeNo()
	{
		Time.timeScale = 1;
		ExtraTimePanel.SetActive(false);
		Earnings.text = PlayerPrefs.GetInt ("Points").ToString ();
		TimePanelEarnings.text = "Your Earnings: " + PlayerPrefs.GetInt ("Points").ToString ();
		TimeCompletePanel.SetActive(true);
		timertxt.enabled = false;
		if (PlayerPrefs.GetInt ("Points") >= 500 && !PlayerPrefs.HasKey ("RewardedPanelActive")) {
			rewardedPanel.SetActive (true);
			PlayerPrefs.SetInt ("RewardedPanelActive", 1);
		}
		GoogleAnalyticsV4.instance.LogScreen ("Time Up in Pool Mini Game");
	}
	public void TutorialOffFun()
	{
		Tutorial1.SetActive (false);
		Tutorial2.SetActive (false);
		Time.timeScale = 1;
	}
	/// <summary>
	/// Adds this round's catches once more: from 300 at the start, 360 becomes 420. Hiding every
	/// TwoExBtn allows only one doubling from these buttons.
	/// </summary>
	public void TwoXEarning()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			UnityAdsHelper.ShowAd ("rewardedVideo");
			PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") * 2 - startPoints);
			TimePanelEarnings.text = "Your Earnings: " + PlayerPrefs.GetInt ("Points").ToString ();
			Earnings.text = PlayerPrefs.GetInt ("Points").ToString ();
			for (int i = 0; i < TwoExBtn.Length; i++) {
				TwoExBtn [i].gameObject.SetActive (false);
			}
		}
	}
	public void RewardedPanelClose()
	{
		rewardedPanel.SetActive (false);
	}
	/// <summary>
	/// Loads the scene directly, without the Loading delay or the ad step.
	/// </summary>
	public void RewardedCatSelect()
	{
		loading.SetActive (true);
		SceneManager.LoadScene ("Car Selection");
	}
	public void RewardedRoomDesign()
	{
		loading.SetActive (true);
		SceneManager.LoadScene ("PropsSelect");
	}
	public void RewardedHatSelection()
	{
		// Stores HatPanelAtRewarded and then loads the same scene as RewardedCatSelect.
		PlayerPrefs.SetInt ("HatPanelAtRewarded", 1);
		loading.SetActive (true);
		SceneManager.LoadScene ("Car Selection");
	}
}
