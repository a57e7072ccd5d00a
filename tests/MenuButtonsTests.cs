// The in-level menu buttons of the four level managers, one test per manager.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuButtonsTests : ModesTest
{
    /// <summary>Opens a panel that stops time (or slows it to slow) and mutes sound, then closes it.</summary>
    static void OpenClose(Action open, Action close, GameObject panel, float slow = 0f)
    {
        Press(open);
        Assert.True(panel.activeSelf);
        Assert.Equal(slow, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Press(close);
        Assert.False(panel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
    }

    /// <summary>
    /// The quest panel is expected to start out. The first press tucks it in by setting questin and
    /// clearing questout, and the second press brings it back out.
    /// </summary>
    static void QuestToggle(Func<bool> questout, Action press, Animator anim)
    {
        Press(press);
        Assert.False(questout());
        Assert.True(anim.GetBool("questin") && !anim.GetBool("questout"));
        Press(press);
        Assert.True(questout() && anim.GetBool("questout"));
    }

    [Fact]
    public void CareerMenus()
    {
        PlayerPrefs.SetInt("Points", 1000);
        GameManager gm = Career(6);
        Play();
        OpenClose(gm.Pause, gm.Resume, gm.PausePanel);
        Press(gm.SkipOpen);
        // While offline, neither SkipYes nor DayNightFun is expected to take effect: the level
        // stays 6 and the light stays white.
        Online(false);
        Press(gm.SkipYes);
        Press(gm.DayNightFun);
        Engine.Frame(0.02f);
        Assert.Equal(6, PlayerPrefs.GetInt("CurentLevel"));
        Assert.Equal(Color.white, gm.Dlight.color);
        Online(true);
        OpenClose(gm.SkipOpen, gm.SkipClose, gm.skipPanel, 0.001f);
        QuestToggle(() => gm.questout, gm.QuestBtn, gm.questanim);
        Press(gm.HelpBtnFun);
        Assert.True(gm.tutorials.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Press(gm.TutorialsOff);
        Assert.False(gm.tutorials.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // Once online, each DayNightFun press toggles the light. Blue goes with skybox 0 and the
        // daynight[0] sprite, and white goes with skybox 1.
        Press(gm.DayNightFun);
        Assert.Equal(Color.blue, gm.Dlight.color);
        Assert.Same(gm.Skyboxes[0], RenderSettings.skybox);
        Assert.Same(gm.daynight[0], gm.DaynightBtn.GetComponent<Image>().sprite);
        Press(gm.DayNightFun);
        Assert.Equal(Color.white, gm.Dlight.color);
        Assert.Same(gm.Skyboxes[1], RenderSettings.skybox);

        // The rate-us chain runs from panel 1 through OK, panel 2 through NO, and panel 3 through
        // OK. The last step is expected to log an OpenURL, store RateUs 1, show the win and
        // rewarded panels and restore normal time.
        Press(gm.RateusStuff);
        Assert.True(gm.RateUs1.activeSelf);
        Assert.Equal(0.001f, Time.timeScale);
        Press(gm.RateUS1OK);
        Press(gm.RateUS2NO);
        Assert.True(gm.RateUs3.activeSelf);
        Assert.False(gm.RateUs1.activeSelf || gm.RateUs2.activeSelf);
        Press(gm.RateUS3OK);
        Assert.Contains(Engine.Log, l => l.StartsWith("OpenURL: "));
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        Assert.True(gm.levelUpPanel.activeSelf && gm.rewardedPanel.activeSelf);
        Assert.False(gm.RateUs3.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Press(gm.LevelCompletefunction);
        // Completion plus the doubling is expected to take Points from 1000 to 1600, and the
        // doubling button is expected to hide.
        Press(gm.TwoXEarning);
        Assert.Equal(1600, PlayerPrefs.GetInt("Points"));
        Assert.Equal("Your Earnings: 1600", gm.Earnings.text);
        Assert.False(gm.TwoExBtn[0].activeSelf);
        Press(gm.RewardedPanelClose);
        Assert.False(gm.rewardedPanel.activeSelf);
        Press(gm.Next);
        Engine.Frame(0.02f);
        Assert.Equal("Mode Selection", Scene());
        Assert.Equal(7, PlayerPrefs.GetInt("CurentLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("KillModeOn"));

        // This second run happens while online, so SkipYes is expected to advance level 6 to 7 by
        // reloading "Game Play". Unity's bool conversion of the destroyed manager then reads
        // false.
        gm = Career(6);
        Play();
        Press(gm.SkipYes);
        Engine.Frame(0.02f);
        Assert.False(gm);
        Assert.Equal("Game Play", Scene());
        Assert.Equal(7, PlayerPrefs.GetInt("CurentLevel"));
        Assert.Equal(7, PlayerPrefs.GetInt("UnlockedLevel"));
        NoErrors();
    }

    [Fact]
    public void StuntMenus()
    {
        PlayerPrefs.SetInt("Points", 300);
        StuntGameManager gm = Stunt(6);
        Play();
        OpenClose(gm.Pause, gm.Resume, gm.PausePanel);
        OpenClose(gm.SkipOpen, gm.SkipClose, gm.skipPanel, 0.001f);
        QuestToggle(() => gm.questout, gm.QuestBtn, gm.questanim);
        Press(gm.HelpBtnFun);
        Assert.Equal(0f, Time.timeScale);
        Press(gm.TutorialsOff);
        Assert.Equal(1f, Time.timeScale);
        Press(gm.CatRun);
        Press(gm.CatJump);
        Assert.Equal(10f, gm.myplayer.GetComponent<Rigidbody>().velocity.y);

        Press(gm.RateusStuff);
        Assert.True(gm.levelUpPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("IsKillModeOn"));
        // Time that runs out behind the win panel offers no extra time.
        gm.Timer = 0.01f;
        Engine.Frame(0.02f);
        Assert.False(gm.ExtraTimePanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Press(gm.LevelCompletefunction);
        // Offline doubling is expected to leave the 600 (300 start plus 300 for the level)
        // unchanged. Online it adds another 300.
        Online(false);
        Press(gm.TwoXEarning);
        Assert.Equal(600, PlayerPrefs.GetInt("Points"));
        Online(true);
        Press(gm.TwoXEarning);
        Assert.Equal(900, PlayerPrefs.GetInt("Points"));
        Assert.Equal("Your Earnings: 900", gm.GameWinEarnings.text);
        Assert.False(gm.TwoExBtn[0].activeSelf || gm.TwoExBtn[1].activeSelf);
        Press(gm.Menu);
        Assert.False(gm.myplayer.activeSelf);
        Assert.True(gm.loading.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("KillModeOn"));
        // After Menu, the loading image is expected to be fully black at 4.4 s while the stunt
        // scene is still loaded. The main menu follows by 4.6 s.
        Engine.Run(4.4f);
        Assert.Equal(Color.black, gm.loading.GetComponent<Image>().color);
        Assert.Equal("CatStuntGame", Scene());
        Engine.Run(0.2f);
        Assert.Equal("Main Menu", Scene());

        // Leaving level 6 unfinished earns no kill mode.
        PlayerPrefs.SetInt("IsKillModeOn", 0);
        PlayerPrefs.SetInt("KillModeOn", 0);
        gm = Stunt(6);
        Play();
        Press(gm.Menu);
        Assert.Equal(0, PlayerPrefs.GetInt("IsKillModeOn"));
        Assert.Equal(0, PlayerPrefs.GetInt("KillModeOn"));
        NoErrors();
    }

    [Fact]
    public void DestructionMenus()
    {
        PlayerPrefs.SetInt("Points", 400);
        // IsXpModeOn is preset, so leaving through Menu later is expected to switch XpModeOn on.
        PlayerPrefs.SetInt("IsXpModeOn", 1);
        DestructionGameManager gm = Destruction(2);
        Play();
        OpenClose(gm.Pause, gm.Resume, gm.PausePanel);
        OpenClose(gm.SkipOpen, gm.SkipClose, gm.skipPanel, 0.001f);
        QuestToggle(() => gm.questout, gm.QuestBtn, gm.questanim);
        Press(gm.LevelCompletefunction);
        Press(gm.TwoXEarning);
        // Completion plus doubling is expected to raise Points by 600, from 400 to 1000.
        Assert.Equal(1000, PlayerPrefs.GetInt("Points"));
        Assert.Equal("1000", gm.GamePlayEarnings.text);
        Assert.False(gm.TwoExBtn.activeSelf);
        Press(gm.RewardedHatSelection);
        Engine.Frame(0.02f);
        Assert.Equal("Car Selection", Scene());
        Assert.Equal(1, PlayerPrefs.GetInt("HatPanelAtRewarded"));

        gm = Destruction(2);
        Play();
        Press(gm.Menu);
        Assert.Equal(1, PlayerPrefs.GetInt("XpModeOn"));
        Engine.Run(4.6f);
        Assert.Equal("Main Menu", Scene());
        NoErrors();
    }

    [Fact]
    public void PoolMenus()
    {
        PlayerPrefs.SetInt("Points", 100);
        PlayerPrefs.SetInt("SpecialAdsOffer", 1);
        CollectionManager gm = Pool(60);
        Play();
        OpenClose(gm.Pause, gm.Resume, gm.PausePanel);
        // The mouse is placed at the origin before CatchFun, so the catch can succeed. The catch
        // and the doubling together are expected to add 40 to the starting 100.
        gm.mouse.transform.position = Vector3.zero;
        Engine.Frame(0.02f);
        Press(gm.CatchFun);
        Press(gm.TwoXEarning);
        Assert.Equal(140, PlayerPrefs.GetInt("Points"));
        Assert.Equal("140", gm.Earnings.text);
        Assert.False(gm.TwoExBtn[0].activeSelf);
        Press(gm.RewardedRoomDesign);
        Engine.Frame(0.02f);
        Assert.Equal("PropsSelect", Scene());

        gm = Pool(60);
        Play();
        Press(gm.Pause);
        // Restart from the paused state is expected to show loading and reload "Collection" after
        // about 4.6 s. The old manager should be destroyed, an ad load logged with no ad, and the
        // volume muted by Pause restored to 1.
        Press(gm.Restart);
        Assert.True(gm.loading.activeSelf);
        Engine.Run(4.6f);
        Assert.Equal("Collection", Scene());
        Assert.False(gm);
        Assert.Contains("AdsHandler: LoadAd (no ad)", Engine.Log);
        Assert.Equal(1f, AudioListener.volume);
        NoErrors();
    }
}
