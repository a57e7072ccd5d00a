/*
 * Runs one level of the cat destruction mode. On Start it reads the saved level index and chosen
 * cat from PlayerPrefs, switches on that level under levels, places the cat at the level's spawn
 * child, and fills the quest panel with the level's task text, counter icon and lighting. During
 * play, UI buttons call into it to toggle the quest panel, pause, skip through a rewarded ad, jump
 * or scratch. On completion it awards points and shows the level-up panel. Progress, points and
 * mode-unlock flags all live in PlayerPrefs, so each scene change writes the next level or flag
 * first and the reloaded scene's Start reads it back. Levels 2 and 6 can send the player to Mode
 * Selection instead of reloading gameplay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DestructionGameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so any script that reads it before this object's Start
    /// has run gets null.
    /// </summary>
    public static DestructionGameManager Instance;
    public Text questText;
    public Text Earnings;
    public Text GamePlayEarnings;

    public Animator questanim;
    public Animator PlayerAnim;
    public GameObject QuestPanel;
    public GameObject loading;
    public GameObject PausePanel;
    public GameObject skipPanel, levelUpPanel, nextbtn;
    public GameObject myplayer, CatActionBtn, skipbtn, TwoExBtn;

    public GameObject Lights;
    public GameObject rewardedPanel;
    public GameObject[] playerCats, ScratchPaths, Cameras;
    /// <summary>
    /// True while the quest panel is slid out. QuestBtn flips it, and Start and CatAction force it
    /// to true so the next QuestBtn press slides the panel back in.
    /// </summary>
    public bool questout = false;
    public Transform levels;


    [HideInInspector]
    public int VaselCount, FoodCount, BurgerCount, crockeryCount, MonitorCount, LaptopCont, BooksCount, AppleCount, BananaCount, WaterMellonCount;
    private Rigidbody playerRb;
    public AudioClip GlassBreakingSound, ScratchSound;
    private AudioSource PlayerAudio;
    /// <summary>
    /// Cached once in Start. After Next or SkipYes increment the stored "CurentDestructionLevel"
    /// key, this field still holds the level being played. The level-2 and level-6 routing checks
    /// use it so they react to the level just finished or skipped, not the one about to load.
    /// </summary>
    private int CurrentDestructionLevel;
    int startPoints;
    void Start()
    {
        // Time.timeScale survives scene loads, so this clears any freeze or slowdown left by the
        // pause or skip panel of the previous run.
        Time.timeScale = 1;
        GamePlayEarnings.text = PlayerPrefs.GetInt("Points").ToString();
        startPoints = PlayerPrefs.GetInt("Points");
        Instance = this;
        CurrentDestructionLevel = PlayerPrefs.GetInt("CurentDestructionLevel");
        questanim = QuestPanel.GetComponent<Animator>();
        // The index saved under "Cars" picks one entry of playerCats, and the same index is read
        // three times so body, animator and object all belong to one cat. A missing key reads as
        // 0, the first cat. An index past the array end throws here and the rest of Start never
        // runs.
        playerRb = playerCats[PlayerPrefs.GetInt("Cars")].GetComponent<Rigidbody>();
        PlayerAnim = playerCats[PlayerPrefs.GetInt("Cars")].GetComponent<Animator>();
        myplayer = playerCats[PlayerPrefs.GetInt("Cars")];
        myplayer.SetActive(true);

        // Each child of levels is one level, and its first child is the spawn marker. With a
        // stored level of 7, the eighth child is activated and the cat copies its first child's
        // position and rotation.
        levels.GetChild(CurrentDestructionLevel).gameObject.SetActive(true);
        myplayer.transform.position = levels.GetChild(CurrentDestructionLevel).GetChild(0).transform.position;
        myplayer.transform.rotation = levels.GetChild(CurrentDestructionLevel).GetChild(0).transform.rotation;
        // The hat is only applied once a hat index has ever been saved. The index is used directly
        // on the cat's Controller1 Hats array.
        if (PlayerPrefs.HasKey("Hats"))
        {
            myplayer.GetComponent<Controller1>().Hats[PlayerPrefs.GetInt("Hats")].SetActive(true);
        }
        // The cat's own AudioSource is preloaded with the scratch clip so CatAction can call Play
        // without choosing a clip.
        PlayerAudio = myplayer.gameObject.GetComponent<AudioSource>();
        PlayerAudio.clip = ScratchSound;

        // Every branch follows one pattern: set the task text, slide the quest panel out, activate
        // the QuestPanel child whose icon matches the object type, set its counter to "0 /
        // target", and switch Lights on or off. The child index is paired with an object type
        // across levels. For example, books use child 10 in level 3 with target 2 and in level 25
        // with target 3, and laptops use child 9 with targets 2, 5 or 10. A stored level outside 0
        // to 29 matches no branch, so no icon is shown and the text keeps its scene value.
        if (CurrentDestructionLevel == 0)
        {
            questText.text = "Destroy any of the Plant vase";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(0).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 1";
            Lights.SetActive(false);
        }
        else if (CurrentDestructionLevel == 1)
        {
            questText.text = "Mess and Spill a Burger Dish on the Ground";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(4).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(4).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 1";
            Lights.SetActive(true);

        }
        else if (CurrentDestructionLevel == 2)
        {
            questText.text = "Spill The Water Mellon on the Ground";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(1).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 1";
            Lights.SetActive(false);


        }
        else if (CurrentDestructionLevel == 3)
        {
            questText.text = "Take 2 Books on The Class Floor";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(10).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(10).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 2";
            Lights.SetActive(true);
        }
        else if (CurrentDestructionLevel == 4)
        {
            questText.text = "Scratch On The Big Sofa";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(3).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(3).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 1";
            // Scratch levels (4, 10 and 18) also activate a ScratchPaths entry (0, 1 and 3
            // respectively). CatAction deactivates the same entry when the scratch is done.
            ScratchPaths[0].gameObject.SetActive(true);
            
            Lights.SetActive(false);
        }
        else if (CurrentDestructionLevel == 5)
        {
            questText.text = "Mess And Destroy 2 Monitors In Computer Lab";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(5).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 2";
            Lights.SetActive(true);
        }
        else if (CurrentDestructionLevel == 6)
        {
            questText.text = "Destroy Tv";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(6).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 1";
            Lights.SetActive(false);

        }
        else if (CurrentDestructionLevel == 7)
        {
            questText.text = "Destroy 2 Laptops";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(9).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 2";
            Lights.SetActive(true);

        }
        else if (CurrentDestructionLevel == 8)
        {
            questText.text = "Mess with the 3 crockery Items";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(2).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(2).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 3";
            Lights.SetActive(false);
        }
        else if (CurrentDestructionLevel == 9)
        {
            questText.text = "Take 2 Apple Dishes To the Ground";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(11).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(11).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 2";
            Lights.SetActive(true);

        }
        else if (CurrentDestructionLevel == 10)
        {
            questText.text = "Scratch The Carpet";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(3).gameObject.SetActive(true);
            // Level 10 reuses the scratch slot at child 3 but disables its Image, so only the
            // counter text appears.
            QuestPanel.transform.GetChild(3).GetComponent<Image>().enabled = false;
            QuestPanel.transform.GetChild(3).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 1";
            ScratchPaths[1].gameObject.SetActive(true);
            Lights.SetActive(false);

        }
        else if (CurrentDestructionLevel == 11)
        {
            questText.text = "Mess with 3 Books";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(10).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(10).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 3";
            Lights.SetActive(true);
        }
        else if (CurrentDestructionLevel == 12)
        {
            questText.text = "Mess And Destroy The Room Moniter";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(5).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 1";
            Lights.SetActive(false);

        }
        else if (CurrentDestructionLevel == 13)
        {
            questText.text = "Mess with the 5 crockery Items";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(2).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(2).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 5";
            Lights.SetActive(false);
        }
        else if (CurrentDestructionLevel == 14)
        {
            questText.text = "Destroy 5 Laptops";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(9).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 5";
            Lights.SetActive(true);

        }
        else if (CurrentDestructionLevel == 15)
        {
            questText.text = "Take 3 Banana's To the Ground";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(12).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(12).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 3";
            Lights.SetActive(true);
        }
        else if (CurrentDestructionLevel == 16)
        {
            questText.text = "Destroy 4 Plant vases";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(0).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 4";
            Lights.SetActive(false);
        }
        else if (CurrentDestructionLevel == 17)
        {
            questText.text = "Mess And Destroy 5 Monitors In Computer Lab";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(5).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 5";
            Lights.SetActive(true);
        }
        else if (CurrentDestructionLevel == 18)
        {
            questText.text = "Scratch On The Sofa";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(3).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(3).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 1";
            ScratchPaths[3].gameObject.SetActive(true);
            Lights.SetActive(false);

        }
        else if (CurrentDestructionLevel == 19)
        {
            questText.text = "Destroy 10 Laptops";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(9).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 10";
            Lights.SetActive(true);
        }
        else if (CurrentDestructionLevel == 20)
        {
            questText.text = "Mess And Destroy 2 Monitors In Computer Lab";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(5).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 2";
            Lights.SetActive(true);
        }
        else if (CurrentDestructionLevel == 21)
        {
            questText.text = "Destroy Tv";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(6).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 1";
            Lights.SetActive(false);
        }
        else if (CurrentDestructionLevel == 22)
        {
            questText.text = "Destroy 2 Laptops";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(9).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 2";
            Lights.SetActive(true);
        }
        else if (CurrentDestructionLevel == 23)
        {
            questText.text = "Mess with the 3 crockery Items";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(2).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(2).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 3";
            Lights.SetActive(false);
        }
        else if (CurrentDestructionLevel == 24)
        {
            questText.text = "Take 2 Apple Dishes To the Ground";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(11).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(11).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 2";
            Lights.SetActive(true);
        }
        else if (CurrentDestructionLevel == 25)
        {
            questText.text = "Mess with 3 Books";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(10).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(10).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 3";
            Lights.SetActive(true);
        }
        else if (CurrentDestructionLevel == 26)
        {
            questText.text = "Mess And Destroy The Room Moniter";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(5).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 1";
            Lights.SetActive(false);

        }
        else if (CurrentDestructionLevel == 27)
        {
            questText.text = "Mess with the 5 crockery Items";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(2).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(2).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 5";
            Lights.SetActive(false);
        }
        else if (CurrentDestructionLevel == 28)
        {
            questText.text = "Destroy 5 Laptops";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(9).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 5";
            Lights.SetActive(true);

        }
        else if (CurrentDestructionLevel == 29)
        {
            questText.text = "Destroy 10 Laptops";
            questanim.SetBool("questout", true);
            questout = true;
            QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
            QuestPanel.transform.GetChild(9).GetChild(0).gameObject.GetComponent<Text>().text = "0 / 10";
            Lights.SetActive(true);

        }

        // The last level has no following level to skip to, so the skip button is hidden.
        if (CurrentDestructionLevel == 29)
        {
            skipbtn.gameObject.SetActive(false);
        }

        // The stored index is zero-based and the analytics label is one-based: a stored 0 logs
        // "Current Destruction Level :1".
        GoogleAnalyticsV4.instance.LogScreen("Current Destruction Level :" + (PlayerPrefs.GetInt("CurentDestructionLevel") + 1));

    }

    // Update is called once per frame
    void Update()
    {


    }
    /// <summary>
    /// Both animator bools are written on every toggle so the two states are never true together.
    /// questout mirrors whichever state was just requested.
    /// </summary>
    public void QuestBtn()
    {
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
    /// <summary>
    /// Muting the global listener and zeroing time scale freezes physics, animation and Invoke
    /// timers. Resume always restores volume and time scale to 1, not to any earlier value.
    /// </summary>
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
    /// <summary>
    /// The Loading coroutine waits with WaitForSeconds, which uses scaled time, so time scale must
    /// be nonzero for the reload to ever finish. The reloaded scene's Start then reads whatever
    /// level key was stored before this call.
    /// </summary>
    public void Restart()
    {
        Time.timeScale = 1;
        StartCoroutine(Loading("DestructionGamePlay"));
    }
    /// <summary>
    /// Every path ends in the "Main Menu" scene; the branches only decide which mode flags are
    /// written first. Leaving level 2 sets "XpModeOn" only when "IsXpModeOn" was already 1. Leaving
    /// level 6 sets "KillModeOn" only when "IsKillModeOn" was already 1.
    /// </summary>
    public void Menu()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        loading.gameObject.SetActive(true);
        if (CurrentDestructionLevel != 2 && CurrentDestructionLevel != 6)
        {
            StartCoroutine(Loading("Main Menu"));
        }
        else if (CurrentDestructionLevel == 2)
        {
            if (PlayerPrefs.GetInt("IsXpModeOn") == 1)
            {
                PlayerPrefs.SetInt("XpModeOn", 1);
                StartCoroutine(Loading("Main Menu"));

            }
            else
            {
                StartCoroutine(Loading("Main Menu"));
            }
        }
        else if (CurrentDestructionLevel == 6)
        {
            if (PlayerPrefs.GetInt("IsKillModeOn") == 1)
            {
                PlayerPrefs.SetInt("KillModeOn", 1);
                StartCoroutine(Loading("Main Menu"));

            }
            else
            {
                StartCoroutine(Loading("Main Menu"));
            }
        }
    }
    /// <summary>
    /// Acts only when the device reports a network connection; otherwise the press does nothing and
    /// the skip panel stays open at the slowed time scale. Unless "isAdsoff" is set, a rewarded ad
    /// is requested before the level advances.
    /// </summary>
    public void SkipYes()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (PlayerPrefs.GetInt("isAdsoff") == 0)
            {
            	UnityAdsHelper.ShowAd("rewardedVideo"); }
            // At level 29 neither key changes. Below it, the unlocked key rises to the new level
            // only when the skipped level was the furthest unlocked one, as in
            // LevelCompletefunction.
            if (PlayerPrefs.GetInt("CurentDestructionLevel") < 29)
            {
                PlayerPrefs.SetInt("CurentDestructionLevel", PlayerPrefs.GetInt("CurentDestructionLevel") + 1);
                PlayerPrefs.SetInt("UnlockedDestructionLevel", Mathf.Max(PlayerPrefs.GetInt("UnlockedDestructionLevel"), PlayerPrefs.GetInt("CurentDestructionLevel")));
            }

            Time.timeScale = 1;
            loading.SetActive(true);


            // Uses the cached level, which is the one just skipped. The first skip of level 2 or
            // level 6 sets that mode's two flags and opens Mode Selection; any later skip reloads
            // gameplay. LoadScene takes effect at the end of the frame, so the logging below still
            // runs.
            if (CurrentDestructionLevel != 2 && CurrentDestructionLevel != 6)
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
            else if (CurrentDestructionLevel == 2)
            {
                if (PlayerPrefs.GetInt("IsXpModeOn") != 1)
                {
                    PlayerPrefs.SetInt("IsXpModeOn", 1);
                    PlayerPrefs.SetInt("XpModeOn", 1);
                    loading.SetActive(true);
                    SceneManager.LoadScene("Mode Selection");
                }
                else
                {
                    SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                }
            }
            else if (CurrentDestructionLevel == 6)
            {
                if (PlayerPrefs.GetInt("IsKillModeOn") != 1)
                {
                    PlayerPrefs.SetInt("IsKillModeOn", 1);
                    PlayerPrefs.SetInt("KillModeOn", 1);
                    loading.SetActive(true);
                    SceneManager.LoadScene("Mode Selection");
                }
                else
                {
                    SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                }
            }
            // Reads the key after the increment. Skipping stored level 4 stores 5 and logs
            // "Destruction Level :6Skipped", with no space before the suffix.
            GoogleAnalyticsV4.instance.LogScreen("Destruction Level :" + (PlayerPrefs.GetInt("CurentDestructionLevel") + 1) + "Skipped");
        }

    }
    /// <summary>
    /// Time is slowed to 0.001 rather than stopped, and audio is muted while the skip confirmation
    /// is open. SkipClose restores both to their normal values.
    /// </summary>
    public void SkipOpen()
    {
        skipPanel.SetActive(true);
        Time.timeScale = 0.001f;
        AudioListener.volume = 0;
    }
    public void SkipClose()
    {
        skipPanel.SetActive(false);
        Time.timeScale = 1;
        AudioListener.volume = 1;
    }

    /// <summary>
    /// Shows the overlay, waits 1.5 s, turns the overlay's Image black, waits another 1.5 s,
    /// restores audio, then waits a final 1.5 s before loading. That is about 4.5 s of scaled time
    /// in both branches. Before the final wait, and only when ads are on and the target is not the
    /// main menu, AdsHandler.Instance.LoadAd is called if "SpecialAdsOffer" is 1. The catch prints
    /// and lets the scene load go ahead even if that call throws.
    /// </summary>
    IEnumerator Loading(string levelName)
    {
        Time.timeScale = 1;
        loading.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        loading.GetComponent<Image>().color = Color.black;
        yield return new WaitForSeconds(1.5f);
        AudioListener.volume = 1;
        if (PlayerPrefs.GetInt("isAdsoff") == 0 && levelName != "Main Menu")
        {
            try
            {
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
    /// <summary>
    /// Online only. This level's earnings are added once more: from 300 at the start, 900 becomes
    /// 1500. The button is then hidden so this panel cannot double them again.
    /// </summary>
    public void TwoXEarning()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            UnityAdsHelper.ShowAd("rewardedVideo");

            PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") * 2 - startPoints);
            Earnings.text = "Your Earnings: " + PlayerPrefs.GetInt("Points").ToString();
            GamePlayEarnings.text = PlayerPrefs.GetInt("Points").ToString();
            TwoExBtn.SetActive(false);
        }
    }
    /// <summary>
    /// CatAction schedules this 3 s after a scratch. The first completion ever seeds 300 and then
    /// adds 300, giving 600; after that each completion adds 300. The unlocked key advances only
    /// when the level played is the furthest unlocked one: current 5 with unlocked 5 gives 6, while
    /// replaying level 3 with unlocked 6 changes nothing.
    /// </summary>
    public void LevelCompletefunction()
    {
        if (!PlayerPrefs.HasKey("Points"))
        {
            PlayerPrefs.SetInt("Points", 300);
        }
        PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + 300);
        if (PlayerPrefs.GetInt("CurentDestructionLevel") == PlayerPrefs.GetInt("UnlockedDestructionLevel"))
        {
            PlayerPrefs.SetInt("UnlockedDestructionLevel", PlayerPrefs.GetInt("UnlockedDestructionLevel") + 1);
        }
        LevelCompleteStuff();
    }
    /// <summary>
    /// Records the mode flags for levels 2 and 6, which Next later reads to decide whether to open
    /// Mode Selection. It then shows the level-up panel with the updated points and sets time scale
    /// to 1.
    /// </summary>
    void LevelCompleteStuff()
    {
        // The last level has no next level, so the Next button is hidden on the completion panel.
        if (PlayerPrefs.GetInt("CurentDestructionLevel") == 29)
        {
            nextbtn.SetActive(false);
        }
        if (CurrentDestructionLevel == 2)
        {
            PlayerPrefs.SetInt("IsXpModeOn", 1);
        }
        else if (CurrentDestructionLevel == 6)
        {
            PlayerPrefs.SetInt("IsKillModeOn", 1);
        }
        levelUpPanel.SetActive(true);
        Earnings.text = "Your Earnings: " + PlayerPrefs.GetInt("Points").ToString();
        GamePlayEarnings.text = PlayerPrefs.GetInt("Points").ToString();
        Time.timeScale = 1;
        // The rewarded panel appears once the points total reaches 500. Whether it appears again
        // depends only on the "RewardedPanelActive" key being absent.
        if (PlayerPrefs.GetInt("Points") >= 500 && !PlayerPrefs.HasKey("RewardedPanelActive"))
        {
            rewardedPanel.SetActive(true);
            PlayerPrefs.SetInt("RewardedPanelActive", 1);
        }
        // The completion event is logged only on Android builds, again as a one-based level
        // number.
        if (Application.platform == RuntimePlatform.Android)
        {
            GoogleAnalyticsV4.instance.LogScreen("Destruction Mode Level : " + (PlayerPrefs.GetInt("CurentDestructionLevel") + 1) + " Completed");
        }
    }

    /// <summary>
    /// Cancels any pending Invoke of Next so the level cannot advance twice. The stored level rises
    /// by one but is capped at 29.
    /// </summary>
    public void Next()
    {
        CancelInvoke("Next");
        if (PlayerPrefs.GetInt("CurentDestructionLevel") < 29)
        {
            PlayerPrefs.SetInt("CurentDestructionLevel", PlayerPrefs.GetInt("CurentDestructionLevel") + 1);
        }
        // Levels other than 2 and 6 always reload gameplay at the new stored level.
        if (CurrentDestructionLevel != 2 && CurrentDestructionLevel != 6)
        {
            Restart();

        }
        else
        {
            // On level 2 or 6, the first time the matching "On" flag is still unset it is written
            // and Mode Selection opens; after that Next reloads gameplay. If the "Is" flag checked
            // here is not 1, neither branch runs and Next only advances the stored level.
            if (CurrentDestructionLevel == 2 && PlayerPrefs.GetInt("IsXpModeOn") == 1)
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
            if (CurrentDestructionLevel == 6 && PlayerPrefs.GetInt("IsKillModeOn") == 1)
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
    /// <summary>
    /// Assigns the whole velocity, so any horizontal speed is replaced by a straight upward speed
    /// of 5 units per second.
    /// </summary>
    public void CatJump()
    {
        playerRb.velocity = Vector3.up * 5;
    }
    /// <summary>
    /// Plays the scratch sound and starts the digging animation on every level.
    /// </summary>
    public void CatAction()
    {
        PlayerAudio.Play();
        PlayerAnim.SetBool("IsDigging", true);
        // On the three scratch levels it hides the cat's third child, switches on a scene camera
        // (Cameras[0] for levels 4 and 10, Cameras[3] for level 18), marks the counter "1 / 1" and
        // removes the scratch path. On other levels only the sound, animation and panel changes
        // apply.
        if (CurrentDestructionLevel == 4)
        {
            myplayer.transform.GetChild(2).gameObject.SetActive(false);
            Cameras[0].gameObject.SetActive(true);
            QuestPanel.transform.GetChild(3).GetChild(0).gameObject.GetComponent<Text>().text = "1 / 1";
            ScratchPaths[0].gameObject.SetActive(false);
        }
        else if (CurrentDestructionLevel == 10)
        {
            myplayer.transform.GetChild(2).gameObject.SetActive(false);
            Cameras[0].gameObject.SetActive(true);
            QuestPanel.transform.GetChild(3).GetChild(0).gameObject.GetComponent<Text>().text = "1 / 1";
            ScratchPaths[1].gameObject.SetActive(false);

        }
        else if (CurrentDestructionLevel == 18)
        {
            myplayer.transform.GetChild(2).gameObject.SetActive(false);
            Cameras[3].gameObject.SetActive(true);
            QuestPanel.transform.GetChild(3).GetChild(0).gameObject.GetComponent<Text>().text = "1 / 1";
            ScratchPaths[3].gameObject.SetActive(false);
        }
        // Slides the quest panel out, hides the action button so the action is taken once, and
        // schedules LevelCompletefunction 3 s later in scaled time,
        // so pausing during that window delays completion. The completion is scheduled on every
        // level, not only the scratch ones.
        questanim.SetBool("questout", true);
        questanim.SetBool("questin", false);
        questout = true;
        CatActionBtn.SetActive(false);
        Invoke("LevelCompletefunction", 3f);
    }

    /// <summary>
    /// Hides the rewarded offer without changing any stored value.
    /// </summary>
    public void RewardedPanelClose()
    {
        rewardedPanel.SetActive(false);
    }
    /// <summary>
    /// Shows the loading overlay and loads the "Car Selection" scene directly, skipping the Loading
    /// coroutine's delays and ad call.
    /// </summary>
    public void RewardedCatSelect()
    {
        loading.SetActive(true);
        SceneManager.LoadScene("Car Selection");
    }

    /// <summary>
    /// Same direct load as RewardedCatSelect, but to the "PropsSelect" scene.
    /// </summary>
    public void RewardedRoomDesign()
    {
        loading.SetActive(true);
        SceneManager.LoadScene("PropsSelect");
    }

    /// <summary>
    /// Writes "HatPanelAtRewarded" before loading "Car Selection", so the flag is already stored
    /// when that scene starts.
    /// </summary>
    public void RewardedHatSelection()
    {
        PlayerPrefs.SetInt("HatPanelAtRewarded", 1);
        loading.SetActive(true);
        SceneManager.LoadScene("Car Selection");
    }
}
