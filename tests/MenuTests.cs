// The main menu, mode selection and career level selection.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    /// <summary>
    /// Builds a running main menu under root. The menu object gets a 60-second clip, which the
    /// first test expects to be playing. The Play button gets its own 1-second clip. Loading starts
    /// inactive, so a press that switches it on can be seen. One 0.02 s frame runs before the menu
    /// is returned.
    /// </summary>
    static MainMenu BuildMenu(GameObject root)
    {
        GameObject go = Obj("Menu", root);
        go.AddComponent<AudioSource>().clip = Clip(60);
        MainMenu menu = go.AddComponent<MainMenu>();
        menu.Loading = Obj("Loading", root, active: false);
        menu.playBtn = Obj("Play", root);
        menu.playBtn.AddComponent<AudioSource>().clip = Clip(1);
        // Root is activated only after Loading and playBtn are assigned, so the menu's first frame
        // already sees both references.
        root.SetActive(true);
        Engine.Frame(0.02f);
        return menu;
    }

    [Fact]
    public void MainMenuPlayLoadsModeSelectionAfterItsWait()
    {
        // With SpecialAdsOffer at 1 the test expects the ad handler to log a LoadAd with no ad.
        // Setting timeScale to 0 checks that the wait after Play still finishes when scaled time
        // is stopped.
        PlayerPrefs.SetInt("SpecialAdsOffer", 1);
        Time.timeScale = 0;
        MainMenu menu = BuildMenu(Root);
        Assert.True(menu.GetComponent<AudioSource>().isPlaying);

        menu.PlayFun();
        Assert.True(menu.playBtn.GetComponent<AudioSource>().isPlaying);
        Assert.True(menu.Loading.activeSelf);
        // The scene change is pinned between 2.4 s and 2.6 s after the press. At 2.4 s the scene
        // name is still empty; 0.2 s later it is Mode Selection.
        Engine.Run(2.4f);
        Assert.Equal("", Scene());
        Engine.Run(0.2f);
        Assert.Equal("Mode Selection", Scene());
        Assert.Contains("AdsHandler: LoadAd (no ad)", Engine.Log);
        NoErrors();
    }

    /// <summary>
    /// Each row names a MainMenu method, called by reflection, and the Mode, DestrutinMode and
    /// StuntMode values it should leave. Career, Kill and XP set Mode to 0, 1 and 2 and clear both
    /// flags. Destruction and Stunt keep Mode at 9 and leave only their own flag at 1.
    /// </summary>
    [Theory]
    [InlineData("CareerMod", 0, 0, 0)]
    [InlineData("KillMod", 1, 0, 0)]
    [InlineData("XPMod", 2, 0, 0)]
    [InlineData("DestructionMode", 9, 1, 0)]
    [InlineData("StuntMode", 9, 0, 1)]
    public void MainMenuModeButtonsWriteFlagsThenLoadTheCatShop(string button, int mode, int destruction, int stunt)
    {
        // All three keys start at non-default values (9, 1, 1), so each row shows which keys its
        // button overwrites and which it leaves. For example, StuntMode keeps Mode at 9 and
        // DestrutinMode ends at 0.
        PlayerPrefs.SetInt("Mode", 9);
        PlayerPrefs.SetInt("DestrutinMode", 1);
        PlayerPrefs.SetInt("StuntMode", 1);
        MainMenu menu = BuildMenu(Root);

        // GetMethod returns null for a name MainMenu lacks, so a misspelled row fails here with a
        // NullReferenceException.
        typeof(MainMenu).GetMethod(button).Invoke(menu, null);
        Assert.True(menu.Loading.activeSelf);
        Assert.Equal(mode, PlayerPrefs.GetInt("Mode"));
        Assert.Equal(destruction, PlayerPrefs.GetInt("DestrutinMode"));
        Assert.Equal(stunt, PlayerPrefs.GetInt("StuntMode"));
        // These buttons wait less than Play: the scene is still empty at 0.9 s and is Car
        // Selection by 1.1 s.
        Engine.Run(0.9f);
        Assert.Equal("", Scene());
        Engine.Run(0.2f);
        Assert.Equal("Car Selection", Scene());
        NoErrors();
    }

    [Fact]
    public void MainMenuDirectButtonsLoadTheirScenesAndOpenTheStore()
    {
        // Each handler is paired with the scene it should load within a single 0.02 s frame, with
        // no wait.
        var presses = new (Action<MainMenu>, string)[]
        {
            (m => m.CarSelectFun(), "Car Selection"), (m => m.PoolMiniGame(), "Collection"), (m => m.BackFunc(), "Main Menu"),
        };
        foreach ((Action<MainMenu> press, string scene) in presses)
        {
            // Each press gets a freshly built menu under its own new inactive root.
            MainMenu menu = BuildMenu(Inactive("Scene"));
            press(menu);
            Assert.True(menu.Loading.activeSelf);
            Engine.Frame(0.02f);
            Assert.Equal(scene, Scene());
        }

        // RateUs is expected to store RateUs as 1. The two store links are checked by URL prefix
        // only, never by the id that follows.
        MainMenu last = BuildMenu(Inactive("Scene"));
        last.RateUs();
        last.MoreGames();
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        Assert.Contains(Engine.Log, l => l.StartsWith("OpenURL: https://play.google.com/store/apps/details?id="));
        Assert.Contains(Engine.Log, l => l.StartsWith("OpenURL: https://play.google.com/store/apps/developer?id="));
        NoErrors();
    }

    [Fact]
    public void ModeSelectionEnablesXpAndKillAndHidesTheLocksAfterFourSeconds()
    {
        // timeScale 0 again, so the four-second hide of the locks must still happen while scaled
        // time is stopped.
        Time.timeScale = 0;
        ModeSelection modes = Obj("Modes").AddComponent<ModeSelection>();
        modes.lockImg1 = Obj("Lock1");
        modes.lockImg1.AddComponent<Animator>();
        modes.lockImg2 = Obj("Lock2");
        modes.lockImg2.AddComponent<Animator>();
        modes.TextPanel1 = Obj("Text1");
        modes.TextPanel2 = Obj("Text2");
        modes.XPBtn = Btn("XP", Root);
        modes.KillBtn = Btn("Kill", Root);
        // The buttons start disabled, so seeing them interactable after one frame shows
        // ModeSelection enabled them.
        modes.XPBtn.interactable = modes.KillBtn.interactable = false;
        Activate();
        Engine.Frame(0.02f);

        Assert.True(modes.XPBtn.interactable && modes.KillBtn.interactable);
        Assert.False(modes.TextPanel1.activeSelf || modes.TextPanel2.activeSelf);
        Assert.False(modes.lockImg1.activeSelf || modes.lockImg2.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("IsXpModeOn"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsKillModeOn"));

        // The locks are switched back on by hand after the first frame. They must stay visible at
        // 3.9 s and be hidden by 4.1 s, which shows a separate delayed hide.
        modes.lockImg1.SetActive(true);
        modes.lockImg2.SetActive(true);
        Engine.Run(3.9f);
        Assert.True(modes.lockImg1.activeSelf && modes.lockImg2.activeSelf);
        Engine.Run(0.2f);
        Assert.False(modes.lockImg1.activeSelf);
        Assert.False(modes.lockImg2.activeSelf);
        NoErrors();
    }

    /// <summary>
    /// Stores UnlockedLevel, then builds 40 locked buttons on three pages with only page 0 visible.
    /// Each button's child 0 is an inactive Highlight. The left arrow is hidden, the right arrow
    /// shown, and Play disabled.
    /// </summary>
    LevelSelection BuildLevels(int unlocked)
    {
        PlayerPrefs.SetInt("UnlockedLevel", unlocked);
        GameObject go = Obj("LevelSelection");
        go.AddComponent<AudioSource>().clip = Clip(60);
        LevelSelection levels = go.AddComponent<LevelSelection>();
        GameObject parent = Obj("Levels");
        levels.levels = parent.transform;
        GameObject[] pages = new GameObject[3];
        for (int p = 0; p < 3; p++)
        {
            // 40 levels: 15, 15 and 10 buttons.
            pages[p] = Buttons("Page" + p, parent, p < 2 ? 15 : 10);
            foreach (Transform button in pages[p].transform)
            {
                button.GetComponent<Button>().interactable = false;
                Obj("Highlight", button.gameObject, active: false);
            }
            pages[p].SetActive(p == 0);
        }
        levels.LeftPanel = pages[0];
        levels.RightPanel = pages[1];
        levels.Panel3 = pages[2];
        levels.LeftButton = Obj("Left", active: false);
        levels.RightButton = Obj("Right");
        levels.playbtn = Btn("Play", Root);
        levels.playbtn.interactable = false;
        levels.Loading = Obj("Loading", active: false);
        levels.mypoints = Label("Points", Root);
        Activate();
        Engine.Frame(0.02f);
        return levels;
    }

    /// <summary>
    /// Button indices restart on every page, so level 15 is page 1, button 0, and level 39 is page
    /// 2, button 9.
    /// </summary>
    static Transform Level(LevelSelection levels, int page, int i) { return levels.levels.GetChild(page).GetChild(i); }

    static bool Open(LevelSelection levels, int page, int i) { return Level(levels, page, i).GetComponent<Button>().interactable; }

    [Fact]
    public void LevelSelectionSavesAndHighlightsThePickedLevelThenPlays()
    {
        // UnlockedLevel 3 opens levels 0 through 3 inclusive: button 3 is open and button 4 stays
        // locked. The 1200 points are shown as the plain text 1200.
        PlayerPrefs.SetInt("Points", 1200);
        LevelSelection levels = BuildLevels(3);
        Assert.Equal("1200", levels.mypoints.text);
        Assert.True(Open(levels, 0, 3));
        Assert.False(Open(levels, 0, 4));

        Transform second = Level(levels, 0, 2), third = Level(levels, 0, 3);
        // Picking level 2 saves it as CurentLevel, lights its highlight and enables Play. Picking
        // 3 then moves the highlight, so only one button is lit at a time.
        Press(second.gameObject, () => levels.PlayLevel(2));
        Assert.Equal(2, PlayerPrefs.GetInt("CurentLevel"));
        Assert.True(second.GetChild(0).gameObject.activeSelf);
        Assert.True(levels.playbtn.interactable);
        Press(third.gameObject, () => levels.PlayLevel(3));
        Assert.Equal(3, PlayerPrefs.GetInt("CurentLevel"));
        Assert.False(second.GetChild(0).gameObject.activeSelf);
        Assert.True(third.GetChild(0).gameObject.activeSelf);

        levels.PlayFun();
        Assert.True(levels.Loading.activeSelf);
        Engine.Frame(0.02f);
        Assert.Equal("Game Play", Scene());
        NoErrors();
    }

    [Fact]
    public void LevelSelectionKeepsLockedLevelsAndPlayDisabledOnAFirstVisit()
    {
        // With UnlockedLevel 0, only page 0, button 0 is open among all 40.
        LevelSelection levels = BuildLevels(0);
        for (int page = 0; page < 3; page++)
            for (int i = 0; i < levels.levels.GetChild(page).childCount; i++)
                Assert.Equal(page == 0 && i == 0, Open(levels, page, i));
        // Play stays disabled until a level is picked.
        Assert.False(levels.playbtn.interactable);

        levels.BackFun();
        Engine.Frame(0.02f);
        Assert.Equal("Mode Selection", Scene());
        NoErrors();
    }

    [Fact]
    public void LevelSelectionUnlocksAcrossThreePagesAndPagesThroughThem()
    {
        // After the last level (39) UnlockedLevel is 40, past the last button.
        LevelSelection levels = BuildLevels(40);
        // UnlockedLevel 40 opens every button, including the last one on page 2, button 9.
        for (int page = 0; page < 3; page++)
            for (int i = 0; i < levels.levels.GetChild(page).childCount; i++)
                Assert.True(Open(levels, page, i));

        // Right twice walks pages 0, 1, 2: the left arrow appears at page 1 and the right arrow
        // disappears at page 2. Left twice reverses this, restoring the right arrow, then hiding
        // the left arrow on page 0.
        levels.RightSlection();
        Assert.True(levels.RightPanel.activeSelf && levels.LeftButton.activeSelf);
        Assert.False(levels.LeftPanel.activeSelf);
        levels.RightSlection();
        Assert.True(levels.Panel3.activeSelf);
        Assert.False(levels.RightPanel.activeSelf || levels.RightButton.activeSelf);
        levels.LeftSelection();
        Assert.True(levels.RightPanel.activeSelf && levels.RightButton.activeSelf);
        Assert.False(levels.Panel3.activeSelf);
        levels.LeftSelection();
        Assert.True(levels.LeftPanel.activeSelf);
        Assert.False(levels.RightPanel.activeSelf || levels.LeftButton.activeSelf);
        NoErrors();
    }
}
