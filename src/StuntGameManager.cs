/*
 * Runs one play session of a stunt level. Awake reads the saved level index. Start turns on that
 * level, the saved character and hat, and sets the quest text and time limit. Update counts the
 * timer down each frame. When time first runs out, play freezes and an extra-time offer appears; a
 * second expiry, or a refusal, shows the time-up panel. The win, loss, skip and next paths share
 * PlayerPrefs keys for points, the current and unlocked level, and the mode flags. They then load
 * a scene, either through the Loading coroutine or with SceneManager directly. Time.timeScale and
 * AudioListener.volume serve as the shared pause state that every panel sets and clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StuntGameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so level objects and UI buttons can call back into the running manager; the
    /// most recent Awake wins.
    /// </summary>
    public static StuntGameManager Instance;
    /// <summary>
    /// levels holds one child per level, indexed by currentLevel; only the child matching the saved
    /// index is turned on in Start.
    /// </summary>
    public Transform levels, PlayerPositions;
    public GameObject GoBtn, nextbtn, skipbtn;
	public GameObject Camera;
	public GameObject gameoverpanel, levelUpPanel, PausePanel, loading, skipPanel, ExtraTimePanel, QuestPanel;
    /// <summary>
    /// Becomes true after the first time-up, so the extra-time offer appears at most once per scene
    /// load.
    /// </summary>
    bool extralivecheck;
	bool help;
	/// <summary>
	/// Indexed by the saved Cars value; the chosen entry must carry a Controller whose Hats array
	/// is indexed by the saved Hats value.
	/// </summary>
	public GameObject[] players;
    /// <summary>
    /// All of these are hidden together once the doubling reward is taken, so it can be claimed
    /// once per panel showing.
    /// </summary>
    public GameObject[] TwoExBtn;

    public GameObject TimeCompletePanel;
    public GameObject rewardedPanel;
	/// <summary>
	/// Copied from CurrentStuntLevel in Awake and not reassigned later, so it stays the level being
	/// played even after Next or SkipYes advance the saved value.
	/// </summary>
	public int currentLevel;
	public int HurdlePoints;
    public GameObject myplayer;
    bool dayNight;

    public Text timertxt, GameWinEarnings, questText, GamePlayEarnings, TimeUpEarning;
	AudioSource audio, AttackAudio;
	public Animator questanim;
	Animator questanimtoturial;
    /// <summary>
    /// True while the countdown can still trigger a time-up. Update clears it on expiry, a win
    /// clears it for good, and ExtraTimeYes sets it again, so the expiry branch runs once per expiry.
    /// </summary>
    public bool Gameover = true, questout;
    /// <summary>
    /// Seconds remaining, reduced by scaled time, so the countdown stops while timeScale is 0.
    /// </summary>
    public float Timer;
    int temp, startPoints;
    public bool ExtraTimeOver, extraTime;

    public void Awake()
    {
        // Restores normal time in case the previous scene left it frozen; the countdown and the
        // Loading waits depend on it.
        Time.timeScale = 1;
		Instance = this;
		// Awake runs before any Start, so currentLevel is ready when other objects read it through
		// Instance.
		currentLevel = PlayerPrefs.GetInt("CurrentStuntLevel");
	}
    void Start()
    {
        Time.timeScale = 1;
        GamePlayEarnings.text = PlayerPrefs.GetInt("Points").ToString();
        startPoints = PlayerPrefs.GetInt("Points");
        audio = GetComponent<AudioSource>();
        audio.Play();
        AudioListener.volume = 1;
        // A saved index past the end of players throws here and stops the rest of Start.
        myplayer = players[PlayerPrefs.GetInt("Cars")];
        myplayer.SetActive(true);
        questanim = QuestPanel.GetComponent<Animator>();
        levels.GetChild(currentLevel).gameObject.SetActive(true);

        // Each branch sets the quest line and time limit for one level index: levels 0 to 4 get 60
        // seconds and levels 5 to 19 get 90. The panel animator is set to its out state, and
        // questout mirrors that so the first QuestBtn press slides the panel back in. An index
        // outside 0 to 19 matches no branch, so Timer keeps its inspector value.
        if (currentLevel == 0)
        {
            questText.text = "Cross All Hurdles";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 60;
        }
        else if (currentLevel == 1)
        {
            questText.text = "Jump Inside & Cross All Hurdles";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 60;
        }
        else if (currentLevel == 2)
        {
            questText.text = "Reach At The Finish Line";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 60;
        }
        else if (currentLevel == 3)
        {
            questText.text = "Cross All Hurdles";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 60;
        }
        else if (currentLevel == 4)
        {
            questText.text = "Jump And Cross Over The Hurdles";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 60;
        }
        else if (currentLevel == 5)
        {
            questText.text = "Jump & Cross The SeeSaw ,Don't Touch The Net";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }
        else if (currentLevel == 6)
        {
            questText.text = "Reach Finish Point Without Falling on Net";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }

        else if (currentLevel == 7)
        {
            questText.text = "Avoid Touching The Net";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }

        else if (currentLevel == 8)
        {
            questText.text = "Cross All The Hurdles";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }
        else if (currentLevel == 9)
        {
            questText.text = "Reach Finish Point Without Falling on Net";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }

        else if (currentLevel == 10)
        {
            questText.text = "Reach Finish Point Without Falling on Net";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }
        else if (currentLevel == 11)
        {
            questText.text = "Reach Finish Point Without Falling on Net";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }

        else if (currentLevel == 12)
        {
            questText.text = "Reach Finish Point Without Falling on Net";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }

        else if (currentLevel == 13)
        {
            questText.text = "Reach Finish Point Without Falling on Net";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }
        else if (currentLevel == 14)
        {
            questText.text = "Reach Finish Point Without Falling on Net";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }
        else if (currentLevel == 15)
        {
            questText.text = "Reach Finish Point Without Falling on Net";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }
        else if (currentLevel == 16)
        {
            questText.text = "Reach Finish Point Without Falling on Net";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }

        else if (currentLevel == 17)
        {
            questText.text = "Reach Finish Point Without Falling on Net";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }

        else if (currentLevel == 18)
        {
            questText.text = "Reach Finish Point Without Falling on Net";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }

        else if (currentLevel == 19)
        {
            questText.text = "Reach Finish Point Without Falling on Net";
            questanim.SetBool("questout", true);
            questout = true;
            Timer = 90;
        }

        // Level 19 is the last index, so there is nowhere to skip to.
        if (currentLevel == 19)
		{
            skipbtn.SetActive(false);
		}
        
        // With no saved hat choice, no hat is shown.
        if (PlayerPrefs.HasKey("Hats"))
		{
            myplayer.GetComponent<Controller>().Hats[PlayerPrefs.GetInt("Hats")].SetActive(true);
        }

        // Levels are logged 1-based, so saved index 0 is reported as 1.
        GoogleAnalyticsV4.instance.LogScreen("Current Stunt Level is :" + (PlayerPrefs.GetInt("CurrentStuntLevel") + 1));
        if (Application.platform == RuntimePlatform.Android)
        {
            // Only on Android is the first Controller found switched to on-screen controls.
            FindObjectOfType<Controller>().MobileControls = true;
        }
    }
    void Update()
	{
		Timer = Timer - Time.deltaTime;
		// With Timer at 75.4, the cast gives 1 minute and 75 % 60 gives 15, so the text shows
		// 1:15. Seconds are not zero-padded, so 65 seconds shows 1:5.
		string minutes = ((int)Timer / 60).ToString();
		string seconds = ((int)Timer % 60).ToString();
		// Runs once per expiry because Gameover is cleared here. ExtraTimeFunction then chooses
		// between the offer and the final time-up panel.
		if (Timer <= 0 && Gameover)
		{
			timertxt.text = "0:0";
			Timer = 0f;
			ExtraTimeFunction();
			Time.timeScale = 0;
			AudioListener.volume = 0;
			Gameover = false;
		}
		else
		{
			// Below ten seconds the text turns red, and it stays red for the rest of the scene,
			// including after extra time.
			if (Timer < 10)
			{
                timertxt.color = Color.red;
            }
            timertxt.text = minutes + ":" + seconds;
		}
	}
	public void Pause()
	{
        AudioListener.volume = 0.0f;
        Time.timeScale = 0;
		PausePanel.SetActive (true);
	}
	public void Resume()
	{
        AudioListener.volume = 1f;
        Time.timeScale = 1f;
		PausePanel.SetActive (false);
	}
	public void Restart()
	{
        myplayer.SetActive(false);
        Time.timeScale = 1;
        // Reloads the stunt scene. Next also calls this after advancing the saved level, so the
        // reloaded Awake picks up the new index.
        StartCoroutine(Loading("CatStuntGame"));
	}
	public void Menu()
	{
        myplayer.SetActive(false);
		Time.timeScale = 1;
        AudioListener.volume = 1f;
        loading.gameObject.SetActive(true);
        // Every branch ends by loading the main menu. Levels 2 and 6 also set flags tied to the XP
        // and kill modes.
        if (currentLevel != 2 && currentLevel != 6) {
			StartCoroutine(Loading ("Main Menu"));
		} else if (currentLevel == 2) {
			if (PlayerPrefs.GetInt ("IsXpModeOn") == 1) {
				PlayerPrefs.SetInt ("XpModeOn", 1);
				StartCoroutine(Loading ("Main Menu"));
			} else {
				StartCoroutine(Loading ("Main Menu"));
			}
		} else if (currentLevel == 6) {
            if (PlayerPrefs.GetInt ("IsKillModeOn") == 1) {
				PlayerPrefs.SetInt ("KillModeOn", 1);
				StartCoroutine(Loading ("Main Menu"));
			} else {
				StartCoroutine(Loading ("Main Menu"));
			}
		}
	}
	public void SkipYes()
	{
        // Offline, the whole skip does nothing. Online, the saved level advances unless it is
        // already 19, and the unlocked count rises to it when it was lower.
        if (Application.internetReachability != NetworkReachability.NotReachable)
		{
            if (PlayerPrefs.GetInt("isAdsoff") == 0)
            {
                UnityAdsHelper.ShowAd("rewardedVideo");
            }
				if (PlayerPrefs.GetInt("CurrentStuntLevel") < 19)
				{
					PlayerPrefs.SetInt("CurrentStuntLevel", PlayerPrefs.GetInt("CurrentStuntLevel") + 1);
					PlayerPrefs.SetInt("UnlockedStuntLevel", Mathf.Max(PlayerPrefs.GetInt("UnlockedStuntLevel"), PlayerPrefs.GetInt("CurrentStuntLevel")));
				}

                Time.timeScale = 1;
                loading.SetActive(true);
                // Reloads the current scene so Awake reads the advanced level. The first time
                // through level 2 or 6, the matching mode is switched on and Mode Selection opens
                // instead.
                if (currentLevel != 2 && currentLevel != 6) {
					SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
				} else if (currentLevel == 2) {
					if (PlayerPrefs.GetInt ("IsXpModeOn") != 1) {
						PlayerPrefs.SetInt ("IsXpModeOn", 1);
						PlayerPrefs.SetInt ("XpModeOn", 1);
						loading.SetActive (true);
						SceneManager.LoadScene ("Mode Selection");
					} else {
						SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
					}
				} else if (currentLevel == 6) {
					if (PlayerPrefs.GetInt ("IsKillModeOn") != 1) {
						PlayerPrefs.SetInt ("IsKillModeOn", 1);
						PlayerPrefs.SetInt ("KillModeOn", 1);
						loading.SetActive (true);
						SceneManager.LoadScene ("Mode Selection");
					} else {
						SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
					}
			}
			// Reads the index after it was advanced, so skipping from saved index 3 logs "Stunt
			// Level :5Skipped".
			GoogleAnalyticsV4.instance.LogScreen ("Stunt Level :" + (PlayerPrefs.GetInt ("CurrentStuntLevel") + 1) + "Skipped");
		}
	}
	public void SkipOpen()
	{
		skipPanel.SetActive(true);
		// A tiny nonzero scale keeps the world barely moving while the panel is open; the
		// countdown runs at a thousandth of normal speed.
		Time.timeScale = 0.001f;
		AudioListener.volume = 0.0f;
	}
	public void SkipClose()
	{
		skipPanel.SetActive(false);
		Time.timeScale = 1;
		AudioListener.volume = 1f;
	}
	/// <summary>
	/// Shows the loading screen, turns it black after 1.5 seconds and loads the scene after about
	/// 4.5 seconds in total. These waits use scaled time, which is why timeScale is set to 1 first;
	/// at 0 they would not finish.
	/// </summary>
	IEnumerator Loading(string levelName)
	{
        Time.timeScale = 1f;
        loading.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        loading.GetComponent<Image>().color = Color.black;
        yield return new WaitForSeconds(1.5f);
        AudioListener.volume = 1;
		if (PlayerPrefs.GetInt("isAdsoff") == 0 && levelName != "Main Menu")
		{
			// A failure while preparing the special-offer ad is caught and printed, so the scene
			// load still happens.
			try {
				if (PlayerPrefs.GetInt("SpecialAdsOffer") == 1)
				{
					AdsHandler.Instance.LoadAd();
				}
			}
			catch
			{
				print("abcd");
			}
			yield return new WaitForSeconds(1.5f);
			SceneManager.LoadScene(levelName);
		}
		else
		{
			yield return new WaitForSeconds(1.5f);
			SceneManager.LoadScene(levelName);
		}
	}
	public void GameOver()
	{
		// A loss that arrives while the win panel is already showing is ignored.
		if (levelUpPanel.activeInHierarchy == false)
		{
			gameoverpanel.SetActive(true);
			AudioListener.volume = 0;
			Time.timeScale = 0;
            GoogleAnalyticsV4.instance.LogScreen("Game Over at Stunt level :" + (PlayerPrefs.GetInt("CurrentStuntLevel") + 1));
        }
	}
	public void TwoXEarning()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
            UnityAdsHelper.ShowAd("rewardedVideo");
            // Adds this run's earnings once more: from 300 at the start, 600 becomes 900.
            PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") * 2 - startPoints);
			TimeUpEarning.text = "Your Earnings: " + PlayerPrefs.GetInt ("Points").ToString ();
			GameWinEarnings.text = "Your Earnings: " + PlayerPrefs.GetInt ("Points").ToString ();
            GamePlayEarnings.text = PlayerPrefs.GetInt("Points").ToString();
            for (int i=0; i<TwoExBtn.Length; i++)
            {
                TwoExBtn[i].gameObject.SetActive(false);
            }
		}
	}
	public void LevelCompletefunction()
	{
		// A first-ever win seeds 300 and then adds 300, so a new player ends with 600.
		if (!PlayerPrefs.HasKey ("Points")) {
			PlayerPrefs.SetInt ("Points", 300);
		}
		PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt("Points") + 300);
		// Unlocks the next level only when the player is on the highest unlocked one, so replaying
		// an earlier level unlocks nothing.
		if (PlayerPrefs.GetInt ("CurrentStuntLevel") == PlayerPrefs.GetInt ("UnlockedStuntLevel")) {
			PlayerPrefs.SetInt ("UnlockedStuntLevel", PlayerPrefs.GetInt ("UnlockedStuntLevel") + 1);
		}
		LevelCompleteStuff ();
	}
    /// <summary>
    /// Shows the win screen without awarding points or unlocking a level.
    /// </summary>
    public void RateusStuff()
    {
        
            LevelCompleteStuff();
    }
    void LevelCompleteStuff()
	{
		if (PlayerPrefs.GetInt ("CurrentStuntLevel") == 19) {
			nextbtn.SetActive (false);
		}
		// Finishing level 2 or 6 marks the XP or kill mode as earned; Next reads these flags.
		if (currentLevel == 2) {
			PlayerPrefs.SetInt ("IsXpModeOn", 1);
		} else if (currentLevel == 6) {
			PlayerPrefs.SetInt ("IsKillModeOn", 1);
		}
		levelUpPanel.SetActive (true);
		// A win ends the countdown, so no time-up follows the win panel.
		Gameover = false;
		TimeUpEarning.text = "Your Earnings: " + PlayerPrefs.GetInt ("Points").ToString ();
		GameWinEarnings.text = "Your Earnings: " + PlayerPrefs.GetInt ("Points").ToString ();
        GamePlayEarnings.text = PlayerPrefs.GetInt("Points").ToString();
        // Time keeps running behind the win panel.
        Time.timeScale = 1;
        // The rewarded panel appears only once ever, the first time the total reaches 500; the
        // saved key stops it from showing again.
        if (PlayerPrefs.GetInt("Points") >= 500)
        {
            if (!PlayerPrefs.HasKey("RewardedPanelActive"))
            {
                rewardedPanel.SetActive(true);
                PlayerPrefs.SetInt("RewardedPanelActive", 1);
            }

        }
        if (Application.platform == RuntimePlatform.Android) {
			GoogleAnalyticsV4.instance.LogScreen ("Stunt Level : " + (PlayerPrefs.GetInt ("CurrentStuntLevel") + 1) + " Completed");
		}
	}
	public void Next()
	{
        // Cancels any pending Invoke of Next, so a button press and a scheduled call do not both
        // advance the level.
        CancelInvoke("Next");
        if (PlayerPrefs.GetInt("CurrentStuntLevel") < 19)
        {
            PlayerPrefs.SetInt("CurrentStuntLevel", PlayerPrefs.GetInt("CurrentStuntLevel") + 1);
        }
        // Levels other than 2 and 6 always reload. At level 2 or 6, with the earned flag set, Mode
        // Selection opens the first time that mode's on-flag is unset; otherwise the stunt scene
        // reloads.
        if (currentLevel != 2 && currentLevel != 6)
        {
            Restart();
        }

		else
		{
			if (currentLevel == 2 && PlayerPrefs.GetInt("IsXpModeOn") == 1)
			{
				if (PlayerPrefs.GetInt("XpModeOn") != 1)
				{
					loading.SetActive(true);
					PlayerPrefs.SetInt("XpModeOn", 1);
					SceneManager.LoadScene("Mode Selection");
				}
				else
				{
					Restart();
				}
			}
			if (currentLevel == 6 && PlayerPrefs.GetInt("IsKillModeOn") == 1)
			{
				if (PlayerPrefs.GetInt("KillModeOn") != 1)
				{
					loading.SetActive(true);
					PlayerPrefs.SetInt("KillModeOn", 1);
					SceneManager.LoadScene("Mode Selection");
				}
				else
				{
					Restart();
				}
			}
		}
	}
	public void ExtraTimeFunction()
	{
        // The first time-up shows the extra-time offer while Update holds play frozen. Any later
        // time-up skips the offer, shows the time-complete panel and hides the timer text.
        if (!extralivecheck)
		{
			ExtraTimePanel.SetActive(true);
			TimeUpEarning.text = "Your Earnings: " + PlayerPrefs.GetInt("Points").ToString();
			GameWinEarnings.text = "Your Earnings: " + PlayerPrefs.GetInt("Points").ToString();
            GamePlayEarnings.text = PlayerPrefs.GetInt("Points").ToString();
            extralivecheck = true;
		}
		else
		{
            ExtraTimePanel.SetActive(false);
            TimeUpEarning.text = "Your Earnings: " + PlayerPrefs.GetInt("Points").ToString();
            GameWinEarnings.text = "Your Earnings: " + PlayerPrefs.GetInt("Points").ToString();
            GamePlayEarnings.text = PlayerPrefs.GetInt("Points").ToString();
            TimeCompletePanel.SetActive(true);
            timertxt.enabled = false;
            GoogleAnalyticsV4.instance.LogScreen("Time Up At Stunt Level : " + (PlayerPrefs.GetInt("CurrentStuntLevel") + 1));
        }
	}
	public void ExtraTimeYes()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			UnityAdsHelper.ShowAd("rewardedVideo");
			ExtraTimePanel.SetActive(false);
			// Adds 20 seconds to a Timer that Update set to 0, so play resumes at 0:20. Re-arming
			// Gameover lets the next expiry reach ExtraTimeFunction, which then ends the run.
			Timer += 20;
			Time.timeScale = 1;
            AudioListener.volume = 1;
            Gameover = true;

		}
	}
	public void ExtraTimeNo()
	{
        // Time runs again behind the time-complete panel. Gameover stays false, so Update does not
        // trigger another expiry.
        Time.timeScale = 1;
        ExtraTimePanel.SetActive(false);
        TimeUpEarning.text = "Your Earnings: " + PlayerPrefs.GetInt("Points").ToString();
        GameWinEarnings.text = "Your Earnings: " + PlayerPrefs.GetInt("Points").ToString();
        GamePlayEarnings.text = PlayerPrefs.GetInt("Points").ToString();
        TimeCompletePanel.SetActive(true);
        timertxt.enabled = false;
        GoogleAnalyticsV4.instance.LogScreen("Time Up At Stunt Level : " + (PlayerPrefs.GetInt("CurrentStuntLevel") + 1));
    }
	public void TutorialsOff()
	{
		Time.timeScale = 1;
	}
	public void CatRun()
	{
		Controller.instance.RunState();
	}
	public void CatJump()
	{
		Controller.instance.Jump();
	}
	public void QuestBtn()
	{
        // The two animator bools are always set opposite to each other, and questout records which
        // one is on.
        if (!questout)
        {
            questanim.SetBool("questout", true);
            questanim.SetBool("questin", false);
            questout = true;
        }
        else
        {
            questanim.SetBool("questin", true);
            questanim.SetBool("questout", false);
            questout = false;
        }
    }
	public void HelpBtnFun()
	{
        // Freezes time; TutorialsOff restores it.
        Time.timeScale = 0;
    }
    public void RewardedPanelClose()
    {
        rewardedPanel.SetActive(false);
    }
    public void RewardedCatSelect()
    {
        loading.SetActive(true);
        SceneManager.LoadScene("Car Selection");
    }
    public void RewardedRoomDesign()
    {
        loading.SetActive(true);
        SceneManager.LoadScene("PropsSelect");
    }
    public void RewardedHatSelection()
    {
        // Loads the same scene as RewardedCatSelect; only this saved flag tells the two choices
        // apart.
        PlayerPrefs.SetInt("HatPanelAtRewarded", 1);
        loading.SetActive(true);
        SceneManager.LoadScene("Car Selection");
    }
}
