/*
 * Runs one play session: on scene start it reads the saved mode, level, chosen player and hat from
 * PlayerPrefs and sets up career mode (mode 0, one quest per level), a timed kill mode (mode 1, 90
 * seconds) or a timed coin mode (mode 2, 50 seconds). Update counts the mode timer down, offers
 * one 30-second extension behind a rewarded video, then shows the result panel, and it moves the
 * player to a save point when the health bar falls below 10 percent. The public methods are UI
 * button handlers that pause through Time.timeScale and AudioListener.volume, award points,
 * advance or skip levels and load scenes. PlayerPrefs carries the shared progress (Points,
 * CurentLevel, UnlockedLevel and the mode unlock flags) between scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// levels holds one child per career level; the child at index currentLevel is activated in
    /// Start, and that child's first child gives the player's spawn position and rotation.
    /// </summary>
    public Transform levels, tutorials;
    public Transform PlayerPositions;
    public GameObject GoBtn, nextbtn,skipbtn;

    /// <summary>
    /// Scene objects that the handlers below show and hide, such as the pause, game-over, level-up,
    /// skip, rate-us, extra-time and quest panels and the loading screen.
    /// </summary>
    public GameObject BerryCollectimg,  moueCollectImg,    //Btn images
        chickenCollectImg,   duckCollectImg,   eagleCollectImg,   spiderCollectImg,
        SquirrelCollectImg,   snakeCollectImg,   lobsterCollectImg,   rabbitCollectImg,
        frogCollectImg,   turtleCollectImg,   nutsCollectImg,
        cheeseCollectImg,   CoinAnimImg,   frogDeadimg, SpiderDeadImg,appleCollectImg,
        LobsterDeadImg, squirrelDeadImg, TurtleDeadImg, HelpBtn, Camera,gameoverpanel, levelUpPanel, PausePanel,
        loading, skipPanel, RateUs1, RateUs2, RateUs3, controlsPanel, ExtraTimePanel, AttackButton, Cave,
        jungle, homeButton, housejungle, housecave, QuestPanel, eatButton,
        HealthAnimText, HealthMinusText, CollectBtn;

    /// <summary>
    /// PlayerFill is read in Update as the player's health; a fillAmount under 0.1 triggers
    /// SavePlayer.
    /// </summary>
    public Image Enemy, EnemyFill, PlayerFill, AttackedredImg, AttackedredImg2;
    public Sprite[] enemiesSprites;
    /// <summary>
    /// extralivecheck makes ExtraTimeFunction offer the extra-time panel once per scene; a second
    /// call ends the game instead.
    /// </summary>
    private bool extralivecheck, help;

    [Header("Animal WayPoint System")]
    public GameObject[] players;
    /// <summary>
    /// Double-earnings buttons on the level-up screen, all hidden together once TwoXEarning has
    /// paid out.
    /// </summary>
    public GameObject[] TwoExBtn;
    public GameObject[] EnemyWayPoints, mouseWayPoints, turtleWayPoints, SquirrelWaypoints, LobsterNspiderWayPoints,
       SnakeWayPoints, DuckWayPoints, ChickenWaysPoints, EagleWayPoints, RabbitWayPoints, frogWays;


    [Header("Mode Animal WayPoint System")]
     public GameObject[] ModeChickenWaysPoints;
    public GameObject[] ModeRabbitWayPoints, ModeDuckWayPoints, ModemouseWayPoints, ModeEagleWayPoints, ModeLobsterNspiderWayPoints, ModeSquirrelWaypoints, ModeSpiderWaypoints;
    [HideInInspector]
    public GameObject modeplayer;

    public GameObject TimerObj;

    public GameObject ModePlayer, extrTimeaPanel, TimeCompletePanel, ModeKilextrTimeaPanel, ModeKilTimeCompletePanel;





    public Text EarningCoines;
    public GameObject animals;
    public Text TotalCoines;
    public int currentLevel;
   

    #region Privates
    /// <summary>
    /// Static handle to the GameManager of the loaded scene, assigned in Awake so other scripts can
    /// reach it before Start runs.
    /// </summary>
    public static GameManager Instance;

    #endregion
    public bool Gameover = true;
    /// <summary>
    /// saveme keeps SavePlayer to a single trigger: Update clears it through SavePlayer, and only
    /// ExtraTimeYes sets it again.
    /// </summary>
    public bool saveme = true;

    public GameObject myplayer;
    public GameObject RunBtn, Modeminimap, HealthAutoRefillPanel, Coines, ModeAnimal;

    public GameObject DaynightBtn, TowXButton, killModeTwoXXX, rewardedPanel;
    public Text killModeEarning;
    bool dayNight;
    public Material[] Skyboxes;
    public Light Dlight;
    public Sprite[] daynight;
    public Text timertxt, Earnings, questText, GamePlayEarnings;
    AudioSource audio, AttackAudio;
    public Animator questanim;
    Animator questanimtoturial;
    /// <summary>
    /// Mirrors the quest panel's animator state so QuestBtn knows which way to toggle; Start sets
    /// it true for every career level from 0 to 39.
    /// </summary>
    public bool questout;
    public bool playerInDanger;
    private MapCanvasController maptarget;
    /// <summary>
    /// Runs before any Start, so Instance and currentLevel are ready for other scripts' Start
    /// methods.
    /// </summary>
    public void Awake()
    {
        maptarget = FindObjectOfType<MapCanvasController>();

        // Time.timeScale is global and survives scene loads, so it is reset here in case the
        // previous scene left the game paused.
        Time.timeScale = 1.0f;
        Instance = this;
        // The saved key is spelled "CurentLevel" everywhere in this class; a new read or write
        // must use that same spelling to see the same value.
        currentLevel = PlayerPrefs.GetInt("CurentLevel");
    }

    private void Start()
    {
        Time.timeScale = 1.0f;
        GamePlayEarnings.text  = PlayerPrefs.GetInt("Points").ToString();
        // Points at scene start; TwoXEarning and killModeTwo subtract it to double only what was
        // earned in this session.
        startPoints = PlayerPrefs.GetInt("Points");
        audio = GetComponent<AudioSource>();
        audio.Play();
        AttackAudio = AttackButton.GetComponent<AudioSource>();
        AudioListener.volume = 1;
        // Mode 0 is the career mode: the player picked by the saved "Cars" index is placed at the
        // current level's spawn point and the quest text is chosen by level index.
        if (PlayerPrefs.GetInt("Mode") == 0)
        {
            TimerObj.SetActive(false);
            myplayer = players[PlayerPrefs.GetInt("Cars")];
            timertxt.gameObject.SetActive(false);
            Coines.SetActive(false);
            ModeAnimal.SetActive(false);
            myplayer.SetActive(true);
            maptarget.playerTransform = myplayer.transform;
            questanim = QuestPanel.GetComponent<Animator>();
            // GetChild throws if currentLevel is at or beyond the number of level children, so the
            // saved level has to stay inside levels.
            myplayer.transform.position = levels.GetChild(currentLevel).GetChild(0).transform.position;
            myplayer.transform.rotation = levels.GetChild(currentLevel).GetChild(0).transform.rotation;
            levels.GetChild(currentLevel).gameObject.SetActive(true);
            // Each branch sets the quest text, shows the quest panel icons for the animals to hunt
            // by child index (for example children 9 and 6 together on the lobster and spider
            // levels) and slides the quest panel out; levels above 39 keep the default text.
            if (currentLevel == 0)
            {
                // The tutorial is shown only the first time level 0 is played; the flag is written
                // at once and the sound stays muted until TutorialsOff restores it.
                if (PlayerPrefs.GetInt("tutorial") == 0)
                {
                    tutorials.gameObject.SetActive(true);
                    AudioListener.volume = 0;
                    PlayerPrefs.SetInt("tutorial", 1);
                }
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 1)
            {
                RunBtn.SetActive(false);
                questText.text = "Follow your ally to the windMill";
                questanim.SetBool("questout", true);
                questout = true;
                // The ally on level 1 is child 2 of the level; its Animator and FollowPoints stay
                // disabled until QuestBtn is pressed, which also stops the quest panel's
                // animation.
                levels.GetChild(1).GetChild(2).GetComponent<Animator>().enabled = false;
                levels.GetChild(1).GetChild(2).GetComponent<FollowPoints>().enabled = false;
                GameObject.Find("QuestPanel").transform.GetChild(1).transform.gameObject.GetComponent<Animator>().enabled = true;
             }
            else if (currentLevel == 2)
            {
                questText.text = "Find And Kill The Rat";
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 3)
            {
                questText.text = "chase and kill The Chicken";
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 4)
            {
                questText.text = "Eliminate The dangerous Duck From The City";
                QuestPanel.transform.GetChild(4).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 5)
            {
                questText.text = "Find The Evil Eagle And Kill!";
                QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 6)
            {
                questText.text = "Chase And Kill The Spider";
                QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 7)
            {
                questText.text = "Kill The Squirrel!";
                QuestPanel.transform.GetChild(7).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 8)
            {
                questText.text = "Find And Kill The Snake";
                QuestPanel.transform.GetChild(8).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 9)
            {
                questText.text = "Kill The Lobster And Spider";
                QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
                QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 10)
            {
                questText.text = "Eliminate The Rabbit From City";
                QuestPanel.transform.GetChild(10).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 11)
            {
                questText.text = "Eliminate Eagle And Chicken";
                QuestPanel.transform.GetChild(3).gameObject.SetActive(true);
                QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 12)
            {
                questText.text = "Eliminate Spider  And Lobster";
                QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
                QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;

            }
            else if (currentLevel == 13)
            {
                questText.text = "Fight with The Big Frogs";
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 14)
            {
                questText.text = "Fight With The Big Turtle";
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 15)
            {
                questText.text = "Find And Kill The Rats";
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 16)
            {
                questText.text = "Search and kill The Chicken";
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 17)
            {
                questText.text = "Eliminate The dangerous Duck From The City";
                QuestPanel.transform.GetChild(4).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 18)
            {
                questText.text = "Find The Evil Eagle And Kill!";
                QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 19)
            {
                questText.text = "Chase And Kill The Spider";
                QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 20)
            {
                questText.text = "Find and Kill The Squirrel!";
                QuestPanel.transform.GetChild(7).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 21)
            {
                questText.text = "Find And Kill The Snake";
                QuestPanel.transform.GetChild(8).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 22)
            {
                questText.text = "Kill The Lobster And Spider";
                QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
                QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 23)
            {
                questText.text = "Eliminate The Rabbit From City";
                QuestPanel.transform.GetChild(10).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 24)
            {
                questText.text = "Eliminate Eagle And Chicken";
                QuestPanel.transform.GetChild(3).gameObject.SetActive(true);
                QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 25)
            {
                questText.text = "Eliminate Spider  And Lobster";
                QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
                QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 26)
            {
                questText.text = "Fight with The Big Frogs";
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 27)
            {
                questText.text = "Fight With The Big Turtle";
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 28)
            {
                questText.text = "Find The Evil Eagle And Kill!";
                QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 29)
            {
                questText.text = "Kill The Squirrel!";
                QuestPanel.transform.GetChild(7).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 30)
            {
                questText.text = "Find and Kill The Squirrel!";
                QuestPanel.transform.GetChild(7).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 31)
            {
                questText.text = "Find And Kill The Snake";
                QuestPanel.transform.GetChild(8).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 32)
            {
                questText.text = "Kill The Lobster And Spider";
                QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
                QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 33)
            {
                questText.text = "Eliminate The Rabbit From City";
                QuestPanel.transform.GetChild(10).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 34)
            {
                questText.text = "Eliminate Eagle And Chicken";
                QuestPanel.transform.GetChild(3).gameObject.SetActive(true);
                QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 35)
            {
                questText.text = "Eliminate Spider  And Lobster";
                QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
                QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 36)
            {
                questText.text = "Fight with The Big Frogs";
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 37)
            {
                questText.text = "Fight With The Big Turtle";
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 38)
            {
                questText.text = "Find The Evil Eagle And Kill!";
                QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }
            else if (currentLevel == 39)
            {
                questText.text = "Kill The Squirrel!";
                QuestPanel.transform.GetChild(7).gameObject.SetActive(true);
                questanim.SetBool("questout", true);
                questout = true;
            }

            // The saved hat index selects an entry in the Controller's Hats array; a saved index
            // outside that array throws.
            if (PlayerPrefs.HasKey("Hats"))
            {
                myplayer.GetComponent<Controller>().Hats[PlayerPrefs.GetInt("Hats")].SetActive(true);
            }
            // Level index 39 is the last level, so skipping is not offered there; SkipYes and Next
            // also stop increasing the level at 39.
            if (currentLevel == 39)
            {
                skipbtn.SetActive(false);
            }
            GoogleAnalyticsV4.instance.LogScreen("Career Mode");
            GoogleAnalyticsV4.instance.LogScreen("Current Level is :" + (PlayerPrefs.GetInt("CurentLevel") + 1));
        }
        else if (PlayerPrefs.GetInt("Mode") == 1)
        {
            Timer = 90f;
            animals.SetActive(false);
            QuestPanel.SetActive(false);
            myplayer = modeplayer = players[PlayerPrefs.GetInt("Cars")];
            modeplayer.SetActive(true);
            modeplayer.transform.position = ModePlayer.transform.position;
            if (PlayerPrefs.HasKey("Hats"))
            {
                modeplayer.GetComponent<Controller>().Hats[PlayerPrefs.GetInt("Hats")].SetActive(true);
            }
            Coines.SetActive(false);
            ModeAnimal.SetActive(true);
            tutorials.gameObject.SetActive(false);
            maptarget.playerTransform = modeplayer.transform;
            // timerSeconds is still 0 here, so the label reads "Timer :0" until the first Update
            // writes the real value.
            timertxt.text = "Timer :" + timerSeconds;
            modeplayer.transform.GetChild(3).gameObject.SetActive(false);
            GoogleAnalyticsV4.instance.LogScreen("Mega Kill Mode");
        }

        else if (PlayerPrefs.GetInt("Mode") == 2)
        {
            Timer = 50f;
            PlayerPrefs.SetInt("coinCounter", 0);
            animals.SetActive(false);
            QuestPanel.SetActive(false);
            Modeminimap.SetActive(false);
            myplayer = modeplayer = players[PlayerPrefs.GetInt("Cars")];

            modeplayer.SetActive(true);
            Coines.SetActive(true);
            ModeAnimal.SetActive(false);
            tutorials.gameObject.SetActive(false);
            modeplayer.transform.position = ModePlayer.transform.position;
            if (PlayerPrefs.HasKey("Hats"))
            {
                modeplayer.GetComponent<Controller>().Hats[PlayerPrefs.GetInt("Hats")].SetActive(true);
            }
            maptarget.playerTransform = modeplayer.transform;
            timertxt.text = "Timer :" + timerSeconds;
            modeplayer.transform.GetChild(3).gameObject.SetActive(false);
            GoogleAnalyticsV4.instance.LogScreen("Xp Mode");
        }

        // On Android the first Controller found is switched to on-screen controls.
        if (Application.platform == RuntimePlatform.Android)
        {
            FindObjectOfType<Controller>().MobileControls = true;
        }


    }
    /// <summary>
    /// Seconds left in modes 1 and 2; counts down in Update and may go slightly negative before the
    /// time-over check fires.
    /// </summary>
    float Timer;
    int timerSeconds;
    int startPoints;
    private void Update()
    {

        // The time-over handlers set Time.timeScale to 0, which makes Time.deltaTime 0, so the
        // timer stands still while the extra-time panel is open.
        if (PlayerPrefs.GetInt("Mode") == 2)
        {
            Timer -= Time.deltaTime;
            // First expiry: shows the extra-time offer and sets both flags. If the player accepts,
            // Timer becomes positive again; for example -0.02 + 30 = 29.98 seconds.
            if (Timer <= 0 && ExtraTimeOver == false)
            {
                TimeOver();
                ExtraTimeOver = true;
                extraTime = true;
            }
            else if (Timer <= 0 && extraTime && !extrTimeaPanel.activeInHierarchy)
            {
                extraTime = false;
                TimeCompleteFunction();
            }
            // The cast truncates toward zero, so 49.7 shows as 49 and -0.3 shows as 0.
            timerSeconds = (int)Timer;
            timertxt.text = "Timer :" + timerSeconds;
        }
        else if (PlayerPrefs.GetInt("Mode") == 1)
        {
            Timer -= Time.deltaTime;
            if (Timer <= 0 && ExtraTimeOver == false)
            {
                KilModeTimeOver();
                ExtraTimeOver = true;
                extraTime = true;

            }
            else if (Timer <= 0 && extraTime && !ModeKilextrTimeaPanel.activeInHierarchy)
            {
                extraTime = false;
                ModeKillExtaraTimeComplete();
            }
            timerSeconds = (int)Timer;
            timertxt.text = "Timer :" + timerSeconds;
        }


        // Runs in every mode; with saveme true the player is rescued once when health drops below
        // 10 percent.
        if (PlayerFill.fillAmount < 0.1f)
        {
            if (saveme)
            {
                SavePlayer();
            }
        }

    }
    /// <summary>
    /// Shows the health refill panel and moves the player to the scene object named "SavePoint";
    /// GameObject.Find throws a null reference here if no active object has that name.
    /// </summary>
    void SavePlayer()
    {
        saveme = false;
        HealthAutoRefillPanel.SetActive(true);
        myplayer.transform.position = GameObject.Find("SavePoint").transform.position;
        myplayer.transform.rotation = GameObject.Find("SavePoint").transform.rotation;
        
    }
    #region EventHandlers

    /// <summary>
    /// Pause freezes the game by setting Time.timeScale to 0 and muting all audio; Resume undoes
    /// both.
    /// </summary>
    public void Pause()
    {
        AudioListener.volume = 0;
        Time.timeScale = 0f;
        PausePanel.SetActive(true);
    }

    public void Resume()
    {
        AudioListener.volume = 1;
        Time.timeScale = 1.0f;
        PausePanel.SetActive(false);
    }

    /// <summary>
    /// Reloads the gameplay scene; Awake then reads CurentLevel again, so a level advanced in
    /// PlayerPrefs before this call is the one that loads.
    /// </summary>
    public void Restart()
    {


        Time.timeScale = 1;
        StartCoroutine(Loading("Game Play"));

    }

    /// <summary>
    /// Every branch loads the main menu; on level 2 or 6, when that level's mode is already
    /// unlocked, it also sets the matching "XpModeOn" or "KillModeOn" flag first.
    /// </summary>
    public void Menu()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        loading.gameObject.SetActive(true);
        if (currentLevel !=2 && currentLevel!=6)
        {
            StartCoroutine(Loading("Main Menu"));

        }
        else if (currentLevel==2)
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
        else if (currentLevel == 6)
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
    /// Does nothing without a network connection. Otherwise it shows a rewarded video unless ads
    /// are turned off, advances the level up to 39 and raises UnlockedLevel to at least the new
    /// level.
    /// </summary>
    public void SkipYes()
    {
        
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (PlayerPrefs.GetInt("isAdsoff") == 0)
            {
                UnityAdsHelper.ShowAd("rewardedVideo");
            }

            if (PlayerPrefs.GetInt("CurentLevel") < 39)
            {
                PlayerPrefs.SetInt("CurentLevel", PlayerPrefs.GetInt("CurentLevel") + 1);
                PlayerPrefs.SetInt("UnlockedLevel", Mathf.Max(PlayerPrefs.GetInt("UnlockedLevel"), PlayerPrefs.GetInt("CurentLevel")));
            }
            Time.timeScale = 1.0f;
            loading.SetActive(true);
            // Levels 2 and 6 unlock the coin mode and the kill mode; the first skip past either
            // one sets both of its flags and goes to mode selection instead of reloading.
            if (currentLevel != 2 && currentLevel != 6)
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);

            }
            else if (currentLevel == 2)
            {
                if (PlayerPrefs.GetInt("IsXpModeOn") != 1)
                {
                    PlayerPrefs.SetInt("IsXpModeOn", 1);
                    PlayerPrefs.SetInt("XpModeOn", 1); loading.SetActive(true);
                    SceneManager.LoadScene("Mode Selection");
                }
                else
                {
                    SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                }
            }
            else if (currentLevel == 6)
            {
                if (PlayerPrefs.GetInt("IsKillModeOn") != 1)
                {
                    PlayerPrefs.SetInt("IsKillModeOn", 1);
                    PlayerPrefs.SetInt("KillModeOn", 1); loading.SetActive(true);
                    SceneManager.LoadScene("Mode Selection");
                }
                else
                {
                    SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                }
            }
            // LoadScene finishes at the end of the frame, so this log still runs and reports the
            // already advanced level; skipping from index 4 logs "Level :6Skipped".
            GoogleAnalyticsV4.instance.LogScreen("Level :" + (PlayerPrefs.GetInt("CurentLevel") + 1) + "Skipped");
        }
        
    }
    public void SkipOpen()
    {
        skipPanel.SetActive(true);
        // A time scale of 0.001 leaves the game nearly frozen while the skip panel is open;
        // SkipClose puts it back to 1.
        Time.timeScale = 0.001f;
        AudioListener.volume = 0;
    }
    public void SkipClose()
    {
        skipPanel.SetActive(false);
        Time.timeScale = 1.0f;
        AudioListener.volume = 1;
    }
    /// <summary>
    /// Shows the loading screen, turns it black after 1.5 seconds and loads the scene after 4.5
    /// seconds in total.
    /// </summary>
    IEnumerator Loading(string levelName)
    {

        // WaitForSeconds runs on scaled time, so the scale is set to 1 first; at 0 the coroutine
        // would never reach LoadScene.
        Time.timeScale = 1;
        loading.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        loading.GetComponent<Image>().color = Color.black;
        yield return new WaitForSeconds(1.5f);
        AudioListener.volume = 1;
        // An ad is preloaded only when ads are on, the target is not the main menu and the
        // "SpecialAdsOffer" flag is 1; any exception from the ad handler is caught so the scene
        // still loads after the same wait.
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
    /// Ignored while the level-up panel is showing, so a finished level cannot be turned into a
    /// game over; otherwise it pauses, mutes and logs the level.
    /// </summary>
    public void GameOver()
    {
        if (!levelUpPanel.activeInHierarchy)
        {

            gameoverpanel.SetActive(true);
            AudioListener.volume = 0;
            Time.timeScale = 0;
            GoogleAnalyticsV4.instance.LogScreen("Game Over at level :" + (PlayerPrefs.GetInt("CurentLevel") + 1));
        }
    }
    #endregion

    /// <summary>
    /// Doubles only this session's earnings: Points*2 - startPoints. With 1000 points at scene
    /// start and 1300 now, Points becomes 2600 - 1000 = 1600, so the 300 earned count as 600.
    /// </summary>
    public void TwoXEarning()
    {
        if(Application.internetReachability!=NetworkReachability.NotReachable)
        {
            UnityAdsHelper.ShowAd("rewardedVideo");
            PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") * 2 - startPoints);
            Earnings.text = "Your Earnings: " + PlayerPrefs.GetInt("Points");
            GamePlayEarnings.text= PlayerPrefs.GetInt("Points").ToString();
            for (int i = 0; i < TwoExBtn.Length; i++)
            {
                TwoExBtn[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Pays 300 points per completed level; a player with no Points key gets 300 first, then 300
    /// more, for 600.
    /// </summary>
    public void LevelCompletefunction()
    {
        if (!PlayerPrefs.HasKey("Points"))
        {
            PlayerPrefs.SetInt("Points", 300);
        }
        PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + 300);
        // The next level is unlocked only when the level just won is the highest unlocked one:
        // CurentLevel 3 with UnlockedLevel 3 gives 4, while replaying level 1 leaves it at 3.
        if (PlayerPrefs.GetInt("CurentLevel") == PlayerPrefs.GetInt("UnlockedLevel"))
        {
            PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
        }

        LevelCompleteStuff();
    }
    /// <summary>
    /// On levels 0, 3, 6 and 9, until a rating has been recorded, the rate-us dialog chain is shown
    /// first at a near-zero time scale; every exit from that chain ends in LevelCompleteStuff.
    /// </summary>
    public void RateusStuff()
    {
        if ((PlayerPrefs.GetInt("CurentLevel") == 0|| PlayerPrefs.GetInt("CurentLevel") == 3 || PlayerPrefs.GetInt("CurentLevel") == 6|| PlayerPrefs.GetInt("CurentLevel") == 9) && !PlayerPrefs.HasKey("RateUs"))
        {
            Time.timeScale = 0.001f;
            RateUs1.SetActive(true);
        }
        else
        {
            LevelCompleteStuff();
        }
    }
    /// <summary>
    /// RateUs1 leads to RateUs2 on yes and RateUs3 on no; both of those can open the store page.
    /// </summary>
    public void RateUS1OK()
    {
        RateUs1.SetActive(false);
        RateUs2.SetActive(true);
    }
    public void RateUS1NO()
    {
        RateUs1.SetActive(false);
        RateUs3.SetActive(true);
    }
    public void RateUS2OK()
    {
        RateUs2.SetActive(false);
        // Opening the store page also writes the "RateUs" key, so RateusStuff never shows the
        // dialogs again.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
        PlayerPrefs.SetInt("RateUs", 1);
        LevelCompleteStuff();
    }
    public void RateUS2NO()
    {
        RateUs2.SetActive(false);
        RateUs3.SetActive(true);
    }

    public void RateUS3OK()
    {
        RateUs3.SetActive(false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
        PlayerPrefs.SetInt("RateUs", 1);
        LevelCompleteStuff();
    }
    public void RateUS3NO()
    {
        // Declining the last dialog records nothing, so the dialogs come back on the next level
        // that qualifies.
        RateUs3.SetActive(false);
        LevelCompleteStuff();
    }
    /// <summary>
    /// Shows the level-up screen, restores normal time and refreshes both earnings labels.
    /// </summary>
    void LevelCompleteStuff()
    {
     
        if (PlayerPrefs.GetInt("CurentLevel") == 39)
        {
            nextbtn.SetActive(false);
        }
        // Finishing level 2 or 6 sets the unlock flag that Next, SkipYes and Menu check before
        // going to mode selection.
        if (currentLevel == 2)
        {
            PlayerPrefs.SetInt("IsXpModeOn", 1);
        }
        else if (currentLevel == 6)
        {
            PlayerPrefs.SetInt("IsKillModeOn", 1);
        }
        levelUpPanel.SetActive(true);




        Earnings.text = "Your Earnings: " + PlayerPrefs.GetInt("Points");
        GamePlayEarnings.text = PlayerPrefs.GetInt("Points").ToString();
        Time.timeScale = 1.0f;
        // The rewarded panel appears only once per install: the first time the points total
        // reaches 500, after which the "RewardedPanelActive" key blocks it.
        if (PlayerPrefs.GetInt("Points") >= 500)
        {
            if (!PlayerPrefs.HasKey("RewardedPanelActive"))
            {
                rewardedPanel.SetActive(true);
                PlayerPrefs.SetInt("RewardedPanelActive", 1);
            }
        }

       
        // The completion event is logged only on Android builds.
        if (Application.platform == RuntimePlatform.Android)
        {

            GoogleAnalyticsV4.instance.LogScreen("Level : " + (PlayerPrefs.GetInt("CurentLevel") + 1) + " Completed");
        }
       
    }
    /// <summary>
    /// CancelInvoke stops any pending Invoke of Next, so a scheduled call cannot advance the level
    /// a second time after a button press.
    /// </summary>
    public void Next()
    {
        CancelInvoke("Next");
       
        // The level stops increasing at 39, so pressing Next on the last level replays it.
        if (PlayerPrefs.GetInt("CurentLevel") < 39)
        {
            PlayerPrefs.SetInt("CurentLevel", PlayerPrefs.GetInt("CurentLevel") + 1);
        }
        if (currentLevel != 2 && currentLevel != 6)
        {
            Restart();
        }
        else
        {
            // On levels 2 and 6, once the mode is unlocked, the first Next goes to mode selection
            // and sets the "XpModeOn" or "KillModeOn" flag; later presses restart into the next
            // level.
            if (currentLevel == 2)
            {
                if (PlayerPrefs.GetInt("IsXpModeOn") == 1)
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
            }
            if (currentLevel == 6)
            {
                if (PlayerPrefs.GetInt("IsKillModeOn") == 1)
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
       
    }

    /// <summary>
    /// ExtraTimeOver marks that the single timer extension was offered; extraTime marks that the
    /// result screen is still due when the timer runs out again.
    /// </summary>
    public bool ExtraTimeOver, extraTime;
    /// <summary>
    /// The first call offers extra health through the panel; any later call in the same scene marks
    /// the enemy attack as dead and ends the game.
    /// </summary>
    public void ExtraTimeFunction()
    {

        if (!extralivecheck)
        {
            ExtraTimePanel.SetActive(true);
            extralivecheck = true;
        }

        else
        {
            EnemyAttack.instance.isDead = true;


            GameOver();
        }
    }
    /// <summary>
    /// With no network the button does nothing and the panel stays open. Otherwise it adds 0.7 to
    /// the health bar (0.05 becomes 0.75; Image.fillAmount is clamped to 1) and re-arms saveme so
    /// the save point can trigger again.
    /// </summary>
    public void ExtraTimeYes()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            UnityAdsHelper.ShowAd("rewardedVideo");
            ExtraTimePanel.SetActive(false);
            PlayerFill.fillAmount = PlayerFill.fillAmount + 0.7f;
            EnemyAttack.instance.gameover = false;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Gameover = true;
            saveme = true;
        }
    }
    /// <summary>
    /// Declining resumes time only so that GameOver can pause it again with the game-over panel on
    /// top.
    /// </summary>
    public void ExtraTimeNo()
    {
        Time.timeScale = 1;
        ExtraTimePanel.SetActive(false);
        GameOver();
    }

    public void TutorialsOff()
    {
        tutorials.gameObject.SetActive(false);
        AudioListener.volume = 1;
        Time.timeScale = 1;
    }
    /// <summary>
    /// CatRun, CatJump, MouseAttack, OnEatFun and OnCollectFun forward button presses to the
    /// Controller and Attack singletons; an attack also plays the attack button's sound.
    /// </summary>
    public void CatRun()
    {
        Controller.instance.RunState();

    }
    public void CatJump()
    {
        Controller.instance.Jump();

    }
    public void MouseAttack()
    {
        Attack.instance.OnAttack();
        AttackAudio.Play();
    }
    /// <summary>
    /// Switches between the cave and the jungle based on the tag of the house trigger the
    /// Controller last recorded, and moves the player to the matching entrance point; other tags do
    /// nothing.
    /// </summary>
    public void HomeBtn()
    {
        if (Controller.instance.housecolinfo.gameObject.tag == "house")
        {
            Cave.SetActive(true);
            jungle.SetActive(false);
            myplayer.transform.position = housecave.transform.position;
            myplayer.transform.rotation = housecave.transform.rotation;
        }
        else if (Controller.instance.housecolinfo.gameObject.tag == "housecave")
        {
            Cave.SetActive(false);
            jungle.SetActive(true);
            myplayer.transform.position = housejungle.transform.position;
            myplayer.transform.rotation = housejungle.transform.rotation;
        }

    }


    /// <summary>
    /// Toggles the quest panel in or out by setting the animator's "questout" and "questin"
    /// booleans in opposite states.
    /// </summary>
    public void QuestBtn()
    {
        if (questout == false)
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

        // On level 1 any press of the quest button starts the ally's animation and path following,
        // which Start left disabled.
        if (currentLevel == 1)
        {
            Time.timeScale = 1;
            levels.GetChild(1).GetChild(2).GetComponent<Animator>().enabled = true;
            levels.GetChild(1).GetChild(2).GetComponent<FollowPoints>().enabled = true;
            GameObject.Find("QuestPanel").transform.GetChild(1).transform.gameObject.GetComponent<Animator>().enabled = false;
           
        }
    }

    public void OnEatFun()
    {
        Controller.instance.OnEatFun();
    }
    public void OnCollectFun()
    {
        Controller.instance.OnCollectFun();
    }

    /// <summary>
    /// Shows the tutorial with time fully stopped; TutorialsOff restores the time scale and sound.
    /// </summary>
    public void HelpBtnFun()
    {

        tutorials.gameObject.SetActive(true);
        Time.timeScale = 0;
    }

    /// <summary>
    /// Mode 2 expiry: opens the extra-time panel, hides the timer and pauses the game.
    /// </summary>
    public void TimeOver()
    {
        if (!extrTimeaPanel.activeInHierarchy)
        {
            extrTimeaPanel.SetActive(true);
        }
        timertxt.gameObject.SetActive(false);
        Time.timeScale = 0;
    }
    /// <summary>
    /// Accepting needs a network connection; it resumes play with 30 more seconds, and Update then
    /// ends the run at the next expiry without asking again.
    /// </summary>
    public void TimeOverYes()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            UnityAdsHelper.ShowAd("rewardedVideo");
            Time.timeScale = 1;
            timertxt.gameObject.SetActive(true);
            extrTimeaPanel.SetActive(false);
            Timer = Timer + 30f;
        }
    }
    /// <summary>
    /// Declining goes straight to the coin results; the panel stays active, so Update's
    /// second-expiry check does not show the results again.
    /// </summary>
    public void TimeOverNo()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        TimeCompleteFunction();
    }
    /// <summary>
    /// Each coin pays 20 points: 7 coins show "Earning : 140" and add 140 to Points, and reaching
    /// 500 total can open the one-time rewarded panel.
    /// </summary>
    public void TimeCompleteFunction()
    {
        Time.timeScale = 0;
        TimeCompletePanel.SetActive(true);
        TotalCoines.text = "Total Coins  :" + PlayerPrefs.GetInt("coinCounter").ToString();
        EarningCoines.text = " Earning : " + PlayerPrefs.GetInt("coinCounter") * 10 * 2;
        PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + PlayerPrefs.GetInt("coinCounter") * 10 * 2);
        if (PlayerPrefs.GetInt("Points") >= 500)
        {
            if (!PlayerPrefs.HasKey("RewardedPanelActive"))
            {
                rewardedPanel.SetActive(true);
                PlayerPrefs.SetInt("RewardedPanelActive", 1);
            }
        }
    }
    public void TimeCompleteMenu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Main Menu");
    }

    public void TimeCompleteModeSlection()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Mode Selection");
    }

    /// <summary>
    /// Doubles the coin payout by adding the same 20 per coin again; with 7 coins the label shows
    /// 280 and Points grows by another 140, for 280 in total.
    /// </summary>
    public void XPModeTwoX()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            UnityAdsHelper.ShowAd("rewardedVideo");
            EarningCoines.text = " Earning : " + (PlayerPrefs.GetInt("coinCounter") * 10 * 2 * 2);
            PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + PlayerPrefs.GetInt("coinCounter") * 10 * 2);
            TowXButton.SetActive(false);
        }
    }
    /// <summary>
    /// Mode 1 expiry: opens the kill-mode extra-time panel, hides the timer and pauses.
    /// </summary>
    public void KilModeTimeOver()
    {
        if (!extrTimeaPanel.activeInHierarchy)
        {
            ModeKilextrTimeaPanel.SetActive(true);
        }
        timertxt.gameObject.SetActive(false);
        Time.timeScale = 0;
    }
    /// <summary>
    /// Same 30-second extension as TimeOverYes, closing the kill-mode panel instead.
    /// </summary>
    public void ModeKilTimeOverYes()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            UnityAdsHelper.ShowAd("rewardedVideo");
            Time.timeScale = 1;
            timertxt.gameObject.SetActive(true);
            ModeKilextrTimeaPanel.SetActive(false);
            Timer = Timer + 30f;
        }
    }
    public void ModeKilTimeOverNo()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        ModeKillExtaraTimeComplete();
    }
    /// <summary>
    /// Shows the kill-mode result screen with time stopped; the earnings label shows the whole
    /// Points total, not the gain in this run.
    /// </summary>
    public void ModeKillExtaraTimeComplete()
    {
        ModeKilTimeCompletePanel.SetActive(true);
        timertxt.gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("Points") >= 500)
        {
            if (!PlayerPrefs.HasKey("RewardedPanelActive"))
            {
                rewardedPanel.SetActive(true);
                PlayerPrefs.SetInt("RewardedPanelActive", 1);
            }
        }
        Time.timeScale = 0;
        killModeEarning.text = " Earning : " + PlayerPrefs.GetInt("Points");
    }

    /// <summary>
    /// Uses the same Points*2 - startPoints doubling as TwoXEarning and hides its button so it can
    /// pay only once per result screen.
    /// </summary>
    public void killModeTwo()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            UnityAdsHelper.ShowAd("rewardedVideo");
            killModeTwoXXX.SetActive(false);
            PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") * 2 - startPoints);
            killModeEarning.text = PlayerPrefs.GetInt("Points").ToString();
        }
    }

    /// <summary>
    /// Each paid press flips between two looks: the first sets a blue light, Skyboxes[0] and
    /// daynight[0], the next a white light, Skyboxes[1] and daynight[1]; both arrays need at least
    /// two entries.
    /// </summary>
    public void DayNightFun()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            UnityAdsHelper.ShowAd("rewardedVideo");
            if (dayNight == false)
            {
                Dlight.color = Color.blue;
                RenderSettings.skybox = Skyboxes[0];
                DaynightBtn.GetComponent<Image>().sprite = daynight[0];
                dayNight = true;
            }
            else
            {
                Dlight.color = Color.white;
                RenderSettings.skybox = Skyboxes[1];
                DaynightBtn.GetComponent<Image>().sprite = daynight[1];
                dayNight = false;
            }
        }
    }
    public void RewardedPanelClose()
    {
        rewardedPanel.SetActive(false);
    }
    /// <summary>
    /// The three rewarded-panel buttons show the loading screen and open another scene; the hat
    /// button also sets "HatPanelAtRewarded" to 1 before loading the selection scene.
    /// </summary>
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
        PlayerPrefs.SetInt("HatPanelAtRewarded", 1);
        loading.SetActive(true);
        SceneManager.LoadScene("Car Selection");
    }
}
