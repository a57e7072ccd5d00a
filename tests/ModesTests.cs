// Destruction levels, stunt levels and the pool mini game, played from their start.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModesTests : ModesTest
{
    [Fact]
    public void DestructionLevelIsPickedThenScratchedToCompletion()
    {
        // With 15 buttons per page, 18 unlocks page 0 entirely and page 1 buttons 0 to 3, which
        // are levels 15 to 18; level 19 stays locked. Cars and Hats set to 1 are why cat 1 and its
        // child 1, the second hat, are expected to be shown.
        PlayerPrefs.SetInt("UnlockedDestructionLevel", 18);
        PlayerPrefs.SetInt("Cars", 1);
        PlayerPrefs.SetInt("Hats", 1);
        DestructionLevelSelection sel = Selection<DestructionLevelSelection>("Destruction Level Selection", 15);
        Assert.True(LevelBtn(sel.levels, 0, 14).interactable && LevelBtn(sel.levels, 1, 0).interactable && LevelBtn(sel.levels, 1, 3).interactable);
        Assert.False(LevelBtn(sel.levels, 1, 4).interactable);
        // Picking 17 and then 18 leaves only 18 highlighted and enables Play.
        GameObject b17 = LevelBtn(sel.levels, 1, 2).gameObject, b18 = LevelBtn(sel.levels, 1, 3).gameObject;
        Press(b17, () => sel.PlayLevel(17));
        Press(b18, () => sel.PlayLevel(18));
        Assert.False(Kid(b17, 0).activeSelf);
        Assert.True(Kid(b18, 0).activeSelf && sel.playbtn.interactable);
        Press(sel.PlayFun);
        Engine.Frame(0.02f);
        Assert.Equal("DestructionGamePlay", Scene());

        // No level is passed, so the saved CurentDestructionLevel of 18 from PlayLevel(18) is
        // used. Levels stand 10 apart, so the cat appears at x = 180. The fourth scratch path
        // lives under level 18, so it is the one active.
        DestructionGameManager gm = Destruction();
        Play();
        GameObject cat = gm.playerCats[1];
        // The counter is the Text under quest icon 3.
        Text counter = Kid(Kid(gm.QuestPanel, 3), 0).GetComponent<Text>();
        Assert.Equal("Scratch On The Sofa", gm.questText.text);
        Assert.Equal("0 / 1", counter.text);
        Assert.True(cat.activeSelf && Kid(cat, 1).activeSelf && gm.ScratchPaths[3].activeInHierarchy);
        Assert.False(gm.Lights.activeSelf || gm.CatActionBtn.activeSelf);
        Assert.Equal(180f, cat.transform.position.x);
        // One second of forward input carries the cat to the scratch trigger at local z 1.5, which
        // brings up the action button.
        Walk(1);
        Assert.True(gm.CatActionBtn.activeSelf);
        // A ground object just below the cat comes before CatJump. The jump must set vertical
        // velocity to exactly 5 and still be rising a frame later.
        Body(Go("Ground"), cat.transform.position + new Vector3(0, -0.55f, 0));
        Press(gm.CatJump);
        Assert.Equal(5f, cat.GetComponent<Rigidbody>().velocity.y);
        Engine.Frame(0.02f);
        Assert.True(cat.GetComponent<Rigidbody>().velocity.y > 0);
        // Scratching hides the button and body part (child 2), starts digging with sound, switches
        // to camera 3, matching path 3, and hides the path. The counter then reads 1 / 1.
        Press(gm.CatAction);
        Assert.False(gm.CatActionBtn.activeSelf);
        Assert.True(cat.GetComponent<Animator>().GetBool("IsDigging") && cat.GetComponent<AudioSource>().isPlaying);
        Assert.True(gm.Cameras[3].activeSelf);
        Assert.False(Kid(cat, 2).activeSelf || gm.ScratchPaths[3].activeSelf);
        Assert.Equal("1 / 1", counter.text);
        // Level up is pinned between 2.9 s and 3.1 s. It awards 600 points from 0 and unlocks 19.
        Engine.Run(2.9f);
        Assert.False(gm.levelUpPanel.activeSelf);
        Engine.Run(0.2f);
        Assert.True(gm.levelUpPanel.activeSelf && gm.rewardedPanel.activeSelf);
        Assert.Equal(600, PlayerPrefs.GetInt("Points"));
        Assert.Equal(19, PlayerPrefs.GetInt("UnlockedDestructionLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("RewardedPanelActive"));
        NoErrors();
    }

    [Fact]
    public void DestructionSkipOfLevel6OpensKillModeOnceAndNeedsNetwork()
    {
        PlayerPrefs.SetInt("UnlockedDestructionLevel", 6);
        DestructionGameManager gm = Destruction(6);
        Play();
        // Offline, SkipYes leaves the skip panel open and keeps level 6. Online, it moves to 7,
        // unlocks 7, sets KillModeOn and opens Mode Selection instead of the next level.
        Press(gm.SkipOpen);
        Online(false);
        Press(gm.SkipYes);
        Engine.Frame(0.02f);
        Assert.True(gm.skipPanel.activeSelf);
        Assert.Equal(6, PlayerPrefs.GetInt("CurentDestructionLevel"));
        Online(true);
        Press(gm.SkipYes);
        Engine.Frame(0.02f);
        Assert.Equal("Mode Selection", Scene());
        Assert.Equal(7, PlayerPrefs.GetInt("CurentDestructionLevel"));
        Assert.Equal(7, PlayerPrefs.GetInt("UnlockedDestructionLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("KillModeOn"));

        // On the second skip of level 6, KillModeOn is already 1. The gameplay scene is reloaded,
        // so the old manager is destroyed and reads as false.
        gm = Destruction(6);
        Play();
        Press(gm.SkipYes);
        Engine.Frame(0.02f);
        Assert.False(gm);
        Assert.Equal("DestructionGamePlay", Scene());
        Assert.Equal(7, PlayerPrefs.GetInt("CurentDestructionLevel"));
        NoErrors();
    }

    [Fact]
    public void DestructionLastLevelHidesSkipAndNextStaysThere()
    {
        PlayerPrefs.SetInt("UnlockedDestructionLevel", 29);
        DestructionGameManager gm = Destruction(29);
        Play();
        // Level 29 is the last of 30 levels, so skip is hidden from the start.
        Assert.False(gm.skipbtn.activeSelf);
        Press(gm.CatAction);
        Engine.Run(3.1f);
        Assert.True(gm.levelUpPanel.activeSelf);
        Assert.False(gm.nextbtn.activeSelf);
        // Next reloads the same level: the manager is still alive at 4.4 s and destroyed by 4.6 s.
        // The current level stays 29 while the unlock reaches 30.
        Press(gm.Next);
        Engine.Run(4.4f);
        Assert.True(gm);
        Engine.Run(0.2f);
        Assert.False(gm);
        Assert.Equal("DestructionGamePlay", Scene());
        Assert.Equal(29, PlayerPrefs.GetInt("CurentDestructionLevel"));
        Assert.Equal(30, PlayerPrefs.GetInt("UnlockedDestructionLevel"));
        // Back at the selection, 30 is past the second page's last button.
        DestructionLevelSelection sel = Selection<DestructionLevelSelection>("Destruction Level Selection", 15);
        // 30 opens page 1, button 14, which is level 29.
        Assert.True(LevelBtn(sel.levels, 1, 14).interactable);
        NoErrors();
    }

    [Fact]
    public void StuntLevelIsPickedThenRunToTheFinish()
    {
        // With 10 per page, 12 opens page 1 buttons 0 to 2, which are levels 10 to 12.
        PlayerPrefs.SetInt("UnlockedStuntLevel", 12);
        StuntLevelSelection sel = Selection<StuntLevelSelection>("Stunt Level Selection", 10);
        Assert.True(LevelBtn(sel.levels, 0, 9).interactable && LevelBtn(sel.levels, 1, 0).interactable && LevelBtn(sel.levels, 1, 2).interactable);
        Assert.False(LevelBtn(sel.levels, 1, 3).interactable);
        GameObject b12 = LevelBtn(sel.levels, 1, 2).gameObject;
        Press(b12, () => sel.PlayLevel(12));
        Assert.True(Kid(b12, 0).activeSelf && sel.playbtn.interactable);
        Press(sel.PlayFun);
        Engine.Frame(0.02f);
        Assert.Equal("CatStuntGame", Scene());

        // Stunt levels all sit at the origin. Triggers are placed on the saved level 12 in walking
        // order: hurdle point at 1.5, finish at 3.5, net at 5.5.
        StuntGameManager gm = Stunt();
        GameObject level = Kid(gm.levels.gameObject, 12);
        Spot(level, 1.5f, "HurdlePoint");
        GameObject finish = Spot(level, 3.5f, "StuntFinishPoint");
        Spot(level, 5.5f, "Net");
        Play();
        Assert.Equal("Reach Finish Point Without Falling on Net", gm.questText.text);
        Engine.Run(0.9f);
        Assert.Equal("1:29", gm.timertxt.text);
        // One second passes the hurdle point only. Three more reach the finish before the net, so
        // the level ends with no game over. That awards 600 points, unlocks 13 and leaves
        // timeScale at 1.
        Walk(1);
        Assert.Equal(1, gm.HurdlePoints);
        Assert.False(gm.levelUpPanel.activeSelf);
        Walk(3);
        Assert.True(gm.levelUpPanel.activeSelf);
        Assert.False(finish.activeSelf || gm.gameoverpanel.activeSelf);
        Assert.Equal(600, PlayerPrefs.GetInt("Points"));
        Assert.Equal(13, PlayerPrefs.GetInt("UnlockedStuntLevel"));
        Assert.True(gm.Timer > 500);
        Assert.Equal(1f, Time.timeScale);

        // After the last level (19) the selection opens with 20, past the second page's last button.
        PlayerPrefs.SetInt("UnlockedStuntLevel", 20);
        sel = Selection<StuntLevelSelection>("Stunt Level Selection", 10);
        Assert.True(LevelBtn(sel.levels, 1, 9).interactable);
        NoErrors();
    }

    [Fact]
    public void StuntHurdleEndsTheRun()
    {
        StuntGameManager gm = Stunt(0);
        // A Hurdle tag, not HurdlePoint, ends the run: the game-over panel appears, and both
        // timeScale and AudioListener.volume drop to 0.
        Spot(Kid(gm.levels.gameObject, 0), 1.5f, "Hurdle");
        Play();
        Walk(1);
        Assert.True(gm.gameoverpanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        NoErrors();
    }

    [Fact]
    public void StuntTimeUpOffersTwentySecondsOnce()
    {
        StuntGameManager gm = Stunt(0);
        Play();
        // On level 0 the extra-time offer appears within 60 s with the clock showing 0:0 and the
        // game paused. Offline, Yes keeps the offer open; online, it grants 20 s. That is pinned
        // between 19.9 s and 20.1 s, after which the round completes without offering more time.
        Engine.Run(60);
        Assert.True(gm.ExtraTimePanel.activeSelf);
        Assert.Equal("0:0", gm.timertxt.text);
        Assert.Equal(0f, Time.timeScale);
        Online(false);
        Press(gm.ExtraTimeYes);
        Assert.True(gm.ExtraTimePanel.activeSelf);
        Online(true);
        Press(gm.ExtraTimeYes);
        Assert.False(gm.ExtraTimePanel.activeSelf);
        Engine.Run(19.9f);
        Assert.False(gm.TimeCompletePanel.activeSelf);
        Engine.Run(0.2f);
        Assert.True(gm.TimeCompletePanel.activeSelf);
        Assert.False(gm.ExtraTimePanel.activeSelf || gm.timertxt.enabled);
        NoErrors();
    }

    [Fact]
    public void StuntLevel2FinishOpensXpModeOnce()
    {
        // Finishing level 2 sets IsXpModeOn. Next then opens Mode Selection, sets XpModeOn and
        // saves level 3.
        StuntGameManager gm = Stunt(2);
        Spot(Kid(gm.levels.gameObject, 2), 1.5f, "StuntFinishPoint");
        Play();
        Walk(1);
        Assert.Equal(1, PlayerPrefs.GetInt("IsXpModeOn"));
        Press(gm.Next);
        Engine.Frame(0.02f);
        Assert.Equal("Mode Selection", Scene());
        Assert.Equal(1, PlayerPrefs.GetInt("XpModeOn"));
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentStuntLevel"));

        // On a second level 2 run, Next reloads CatStuntGame within 4.6 s, and the saved level
        // stays 3.
        gm = Stunt(2);
        Play();
        Press(gm.Next);
        Engine.Run(4.6f);
        Assert.False(gm);
        Assert.Equal("CatStuntGame", Scene());
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentStuntLevel"));
        NoErrors();
    }

    [Fact]
    public void PoolCatchScoresFoodAndAnAnimalEndsTheRound()
    {
        // A 30-second round shows 0:29 after 0.9 s. The timer display uses minutes and seconds
        // without padding.
        CollectionManager gm = Pool(30);
        Play();
        Engine.Run(0.9f);
        Assert.Equal("0:29", gm.timertxt.text);
        // With the mouse at z 5, out of reach, a catch scores nothing. Moved onto the cat, and
        // after one frame so the trigger registers, it scores 20 points, shows the coin and hides
        // the mouse.
        Press(gm.CatchFun);
        Assert.Equal(0, PlayerPrefs.GetInt("Points"));
        gm.mouse.transform.position = Vector3.zero;
        Engine.Frame(0.02f);
        Press(gm.CatchFun);
        Assert.Equal(20, PlayerPrefs.GetInt("Points"));
        Assert.Equal("20", gm.Earnings.text);
        Assert.True(gm.CoinAnimImg.activeSelf);
        Assert.False(gm.mouse.activeSelf);
        // The mouse is moved back out of reach before it reappears by 3.1 s, when the coin is
        // hidden.
        gm.mouse.transform.position = new Vector3(0, 0, 5);
        Engine.Run(3.1f);
        Assert.True(gm.mouse.activeSelf);
        Assert.False(gm.CoinAnimImg.activeSelf);

        // The first lobster contact shows Tutorial2 and pauses. After TutorialOffFun, leaving and
        // re-entering does not show it again. Catching the lobster ends the round with points
        // still 20.
        gm.lobster.transform.position = Vector3.zero;
        Engine.Frame(0.02f);
        Assert.True(gm.Tutorial2.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Press(gm.TutorialOffFun);
        gm.lobster.transform.position = new Vector3(0, 0, 9);
        Engine.Frame(0.02f);
        gm.lobster.transform.position = Vector3.zero;
        Engine.Frame(0.02f);
        Assert.False(gm.Tutorial2.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Press(gm.CatchFun);
        Assert.True(gm.GameOverPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(20, PlayerPrefs.GetInt("Points"));
        NoErrors();
    }

    [Fact]
    public void PoolTimeUpOffersFifteenSecondsOnce()
    {
        PlayerPrefs.SetInt("Points", 500);
        // CollectionTutorial2 at 1 skips the lobster tutorial. The 2-second round reaches the
        // extra-time offer, and online acceptance adds 15 s, pinned between 14.9 s and 15.1 s.
        PlayerPrefs.SetInt("CollectionTutorial2", 1);
        CollectionManager gm = Pool(2);
        Play();
        Engine.Run(2);
        Assert.True(gm.ExtraTimePanel.activeSelf);
        Assert.Equal("0:0", gm.timertxt.text);
        Online(false);
        Press(gm.ExtraTimeYes);
        Assert.True(gm.ExtraTimePanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Online(true);
        Press(gm.ExtraTimeYes);
        Assert.False(gm.ExtraTimePanel.activeSelf);
        Engine.Run(14.9f);
        Assert.False(gm.TimeCompletePanel.activeSelf);
        Engine.Run(0.2f);
        Assert.True(gm.TimeCompletePanel.activeSelf && gm.rewardedPanel.activeSelf);
        Assert.False(gm.ExtraTimePanel.activeSelf || gm.timertxt.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("RewardedPanelActive"));
        // Once the round is complete, catching the lobster does not open game over.
        gm.lobster.transform.position = Vector3.zero;
        Engine.Frame(0.02f);
        Press(gm.CatchFun);
        Assert.False(gm.GameOverPanel.activeSelf);
        NoErrors();
    }
}
