// The "Game Play" scene with GameManager in career (Mode 0), kill (1)
// and XP (2) mode, played through the cat's Controller and Attack and the animals' AnimalAI and
// EnemyAttack. The scene is built each time "Game Play" loads, for the saved mode and level.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CareerTests : EngineTest
{
    GameManager gm;
    GameObject cat, animal, sign;
    MapCanvasController map;
    Pointner pointer;
    string animalTag;

    /// <summary>
    /// Each test calls Open once. It writes Mode, CurentLevel and UnlockedLevel before loading,
    /// because Build reads the mode and level back from PlayerPrefs rather than taking parameters.
    /// The sceneLoaded handler stays subscribed, so every later load of "Game Play" rebuilds the
    /// scene with the same animalTag: a reload from Load, SkipYes or Next. For example, Open(0, 39)
    /// builds career level 39 with level 39 already unlocked.
    /// </summary>
    void Open(int mode, int level, string animalTag = null)
    {
        PlayerPrefs.SetInt("Mode", mode);
        PlayerPrefs.SetInt("CurentLevel", level);
        PlayerPrefs.SetInt("UnlockedLevel", level);
        this.animalTag = animalTag;
        SceneManager.sceneLoaded += (scene, how) => { if (scene.name == "Game Play") Build(); };
        Load();
    }

    /// <summary>
    /// After the scene loads, it gets one 0.02 s frame and then another 0.04 s of running. Only
    /// then do the tests read gm, cat or the panels.
    /// </summary>
    void Load()
    {
        SceneManager.LoadScene("Game Play");
        Engine.Frame(0.02f);
        Engine.Run(0.04f);
    }

    /// <summary>
    /// Assigns a public GameManager field by name through reflection. A misspelt or non-public name
    /// makes GetField return null, so SetValue throws a NullReferenceException instead of failing
    /// quietly.
    /// </summary>
    void Set(string field, object value) { typeof(GameManager).GetField(field).SetValue(gm, value); }

    /// <summary>
    /// Builds an invisible trigger box standing on the ground at (x, 0, z). It is size by size wide
    /// and 2 high; the centre at y 1 makes it span y 0 to 2. Size 3, as used for Bite, gives a 3 x
    /// 2 x 3 box. A null tag is passed through unchanged.
    /// </summary>
    static GameObject Trigger(string name, string tag, GameObject parent, float x, float z, float size = 1)
    {
        GameObject go = Obj(name, parent, tag);
        go.transform.position = new Vector3(x, 0, z);
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(size, 2, size);
        return go;
    }

    void Build()
    {
        int mode = PlayerPrefs.GetInt("Mode"), level = PlayerPrefs.GetInt("CurentLevel");
        GameObject root = new GameObject("Game Play");
        root.SetActive(false);
        gm = Obj("GameManager", root).AddComponent<GameManager>();
        gm.gameObject.AddComponent<AudioSource>();
        map = Obj("Map", root).AddComponent<MapCanvasController>();
        GameObject arrow = Obj("Arrow", map.gameObject);
        arrow.AddComponent<RectTransform>();
        map.mapArrow = arrow.AddComponent<MapArrow>();

        GameObject ui = Obj("Canvas", root);
        // Each name is both the object's name and the GameManager field it is stored in. These are
        // created inactive under the canvas, so each panel and collect image starts hidden.
        foreach (string f in ("gameoverpanel levelUpPanel rewardedPanel ExtraTimePanel HealthAutoRefillPanel extrTimeaPanel " +
            "TimeCompletePanel ModeKilextrTimeaPanel ModeKilTimeCompletePanel homeButton HealthAnimText HealthMinusText Cave " +
            "CoinAnimImg BerryCollectimg moueCollectImg chickenCollectImg duckCollectImg eagleCollectImg spiderCollectImg " +
            "SquirrelCollectImg snakeCollectImg lobsterCollectImg rabbitCollectImg frogCollectImg turtleCollectImg " +
            "nutsCollectImg cheeseCollectImg appleCollectImg").Split(' '))
            Set(f, Obj(f, ui, active: false));
        // Unlike the canvas objects above, these are created active under the root.
        foreach (string f in "TimerObj RunBtn skipbtn nextbtn Modeminimap ModeAnimal animals jungle Coines ModePlayer housecave housejungle killModeTwoXXX".Split(' '))
            Set(f, Obj(f, root));
        // Set stores whatever Label returns, so its type has to fit each of these fields.
        foreach (string f in "GamePlayEarnings timertxt questText Earnings TotalCoines EarningCoines killModeEarning".Split(' '))
            Set(f, Label(f, ui));
        gm.PlayerFill = Obj("PlayerFill", ui).AddComponent<Image>();
        gm.AttackedredImg = Obj("AttackedredImg", ui).AddComponent<Image>();
        gm.loading = Obj("loading", ui, active: false);
        gm.loading.AddComponent<Image>();
        gm.Coines.AddComponent<AudioSource>();
        gm.AttackButton = Obj("AttackButton", ui);
        gm.AttackButton.AddComponent<AudioSource>();
        gm.AttackButton.AddComponent<Button>().interactable = false;
        gm.eatButton = Btn("eatButton", ui).gameObject;
        gm.CollectBtn = Btn("CollectBtn", ui).gameObject;
        gm.eatButton.GetComponent<Button>().interactable = gm.CollectBtn.GetComponent<Button>().interactable = false;
        gm.housecave.transform.position = new Vector3(20, 0, 0);
        gm.housejungle.transform.position = new Vector3(0, 0, -3);
        gm.QuestPanel = Obj("QuestPanel", ui);
        gm.QuestPanel.AddComponent<Animator>();
        // Thirteen quest entries, each with a "Count" label as child 0. The rat test reads "1/1"
        // from QuestPanel child 2, which is Quest1's Count label.
        for (int i = 0; i < 13; i++) Label("Count", Obj("Quest" + i, gm.QuestPanel, active: false));
        gm.QuestPanel.transform.GetChild(1).gameObject.AddComponent<Animator>();
        gm.tutorials = Obj("Tutorials", root, active: false).transform;

        gm.levels = Obj("Levels", root).transform;
        // Creates Level0 up to the current level, each inactive and holding a "Start" child. Start
        // is always child 0, so anything added to the current level starts at child 1. The tests
        // reach FoodCorner as child 1 of Level0, and the ally and Ways as children 2 and 3 of
        // Level1.
        for (int i = 0; i <= level; i++) Obj("Start", Obj("Level" + i, gm.levels.gameObject, active: false));
        GameObject here = gm.levels.GetChild(level).gameObject;
        // The food corner sits at (3, 0, 3), 45 degrees to the right of a cat that starts at the
        // origin facing +z.
        if (level == 0) Trigger("FoodCorner", "foodCorner", here, 3, 3);
        if (level == 1)
        {
            Trigger("Windmill", "foodCorner", here, 0, 7);
            GameObject ally = Obj("Ally", here, "CatAlly");
            ally.transform.position = new Vector3(0, 0, 1);
            ally.AddComponent<Animator>();
            Obj("Model", ally, "catfollow").AddComponent<Animator>();
            GameObject ways = Obj("Ways", here);
            // There are 23 way points in a straight line at z = 1.2, 1.4, ..., 5.6 (1.2 + 0.2 ×
            // 22). The level 1 test expects the ally to finish on Way22.
            for (int i = 0; i < 23; i++) Obj("Way" + i, ways).transform.position = new Vector3(0, 0, 1.2f + 0.2f * i);
            ally.AddComponent<FollowPoints>().FollowWays = ways.transform;
        }

        // All three way points share the spot (0, 0, 3), which is where the animal stands.
        GameObject[] wayPoints = new GameObject[3];
        for (int i = 0; i < 3; i++) (wayPoints[i] = Obj("WayPoint" + i, root)).transform.position = new Vector3(0, 0, 3);
        // GetFields returns only public instance fields. Every public GameObject[] field of
        // GameManager gets this same array object, ModeSpiderWaypoints among them.
        foreach (var f in typeof(GameManager).GetFields())
            if (f.FieldType == typeof(GameObject[])) f.SetValue(gm, wayPoints);
        if (animalTag != null)
        {
            // In kill mode (1) the animal goes under ModeAnimal; in every other mode it goes under
            // animals. It stands at (0, 0, 3), three units ahead of the cat's start.
            animal = Trigger("Animal", animalTag, mode == 1 ? gm.ModeAnimal : gm.animals, 0, 3);
            animal.AddComponent<Animator>();
            animal.AddComponent<NavMeshAgent>();
            animal.AddComponent<AnimalAI>();
            // The bite area is a 3 x 3 trigger centred on the animal, so the cat only has to get
            // within about 1.5 units to be in reach.
            GameObject bite = Trigger("Bite", null, animal, 0, 3, 3);
            bite.AddComponent<AudioSource>();
            bite.AddComponent<EnemyAttack>();
            Obj("Fill", Obj("Bar", animal)).AddComponent<Image>();
        }

        // A 400 x 400 ground whose top face lies at y 0, the same height as the triggers' bottoms.
        GameObject ground = Obj("Ground", root);
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.AddComponent<BoxCollider>().size = new Vector3(400, 1, 400);
        // A step under the cat's start that its capsule touches as soon as the cat is switched on.
        Obj("Step", root).AddComponent<BoxCollider>().size = new Vector3(1, 0.12f, 1);
        // Within the animal's reach (at 0,0,3), so bites go on after the cat is saved.
        Obj("SavePoint", root).transform.position = new Vector3(1, 0, 2);
        // The sign stands ten units ahead of the origin. The food-corner test expects its forward
        // axis to point at the cat.
        sign = Obj("Sign", root);
        sign.transform.position = new Vector3(0, 0, 10);
        sign.AddComponent<LookAt>();

        // The cat starts inactive and far from everything, at x -30. The tests expect it at the
        // origin in career mode and at ModePlayer in kill mode once the scene has run.
        cat = Obj("Cat", root, "Player", active: false);
        cat.AddComponent<Animator>();
        cat.AddComponent<Rigidbody>();
        cat.AddComponent<AudioSource>();
        // The capsule starts just above the feet, so the grounded ray from the feet sees the ground only.
        cat.AddComponent<CapsuleCollider>().center = new Vector3(0, 1.05f, 0);
        Controller controller = cat.AddComponent<Controller>();
        // The claws are a trigger one unit in front of the cat at body height. This is what
        // reaches the duck at z 1.5 before the rat at z 3.
        GameObject claws = Obj("Claws", cat);
        claws.transform.localPosition = new Vector3(0, 1.05f, 1);
        claws.AddComponent<BoxCollider>().isTrigger = true;
        claws.AddComponent<Attack>();
        // The cat's children are, in order: Claws 0, Hat0 1, Hat1 2, Pointers 3. With the Hats
        // pref at 1 the tests expect child 2 (Hat1) to be active, and in kill mode they expect
        // child 3 (Pointers) to be off.
        controller.Hats = new[] { Obj("Hat0", cat, active: false), Obj("Hat1", cat, active: false) };
        GameObject pointers = Obj("Pointers", cat);
        pointer = Obj("Pointer", pointers).AddComponent<Pointner>();
        pointer.Target = sign;
        Obj("Pointer2", pointers, active: false);
        gm.players = new[] { cat };
        cat.transform.position = new Vector3(-30, 0, 0);
        root.SetActive(true);
    }

    /// <summary>
    /// Steps the engine in frames of the given length, up to seconds / frame of them, and stops
    /// early once done holds. It then asserts done, so a time-out fails the test. For example, 25
    /// seconds with 0.02 s frames allows at most 1250 frames.
    /// </summary>
    static void RunUntil(Func<bool> done, float seconds, float frame = 0.02f)
    {
        for (int i = 0; i < seconds / frame && !done(); i++) Engine.Frame(frame);
        Assert.True(done());
    }

    /// <summary>
    /// Holds the forward axis at full and releases it once done holds. That leaves the cat idle for
    /// whatever the test checks next.
    /// </summary>
    static void WalkUntil(Func<bool> done, float seconds = 10)
    {
        Engine.SetAxis("Vertical1", 1);
        RunUntil(done, seconds);
        Engine.SetAxis("Vertical1", 0);
    }

    /// <summary>
    /// Holds half right-turn input for degrees / 50 seconds, so 45 degrees means 0.9 s. The
    /// food-corner test expects that to leave the cat facing 45 degrees.
    /// </summary>
    static void TurnRight(float degrees)
    {
        Engine.SetAxis("Horizontal1", 0.5f);
        Engine.Run(degrees / 50);
        Engine.SetAxis("Horizontal1", 0);
    }

    /// <summary>
    /// Walks toward the animal until the attack button becomes interactable. It then presses attack
    /// once per frame, up to 40 times, and stops as soon as the animal's AnimalAI component is
    /// gone. That removal is how the test recognises a kill.
    /// </summary>
    void AttackUntilDead()
    {
        WalkUntil(() => gm.AttackButton.GetComponent<Button>().interactable);
        for (int i = 0; i < 40 && animal.GetComponent<AnimalAI>() != null; i++)
        {
            gm.MouseAttack();
            Engine.Frame(0.02f);
        }
        Assert.Null(animal.GetComponent<AnimalAI>());
    }

    /// <summary>
    /// An absent key reads as 0, which is what PlayerPrefs.GetInt returns by default.
    /// </summary>
    static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    [Fact]
    public void CareerLevel_CatTurnsAndWalksToTheFoodCorner_LevelIsCompleted()
    {
        // Points starts at 100 so that the 300-point level reward shows as 400. Hats 1 selects
        // Hat1, which is child 2 of the cat.
        PlayerPrefs.SetInt("Points", 100);
        PlayerPrefs.SetInt("Hats", 1);
        Open(0, 0);
        // Child 0 of Level0 is Start, so child 1 is the FoodCorner trigger that Build added.
        GameObject food = gm.levels.GetChild(0).GetChild(1).gameObject;
        Assert.Equal(Vector3.zero, cat.transform.position);
        Assert.True(cat.transform.GetChild(2).gameObject.activeSelf);
        Assert.True(gm.tutorials.gameObject.activeSelf);
        Assert.Equal(1, Pref("tutorial"));
        Assert.True(gm.questanim.GetBool("questout"));
        Assert.Equal(cat.transform, map.playerTransform);
        Assert.Equal(45, pointer.transform.eulerAngles.y, 1);

        TurnRight(45);
        Assert.Equal(45, cat.transform.eulerAngles.y, 1);
        WalkUntil(() => gm.levelUpPanel.activeSelf);
        // Unity's overloaded == makes a destroyed object compare equal to null. This assertion
        // therefore checks that the food corner was destroyed when the level was completed.
        Assert.True(food == null);
        Assert.Equal(400, Pref("Points"));
        Assert.Equal(1, Pref("UnlockedLevel"));
        Assert.Equal("Your Earnings: 400", gm.Earnings.text);
        Assert.False(gm.rewardedPanel.activeSelf);
        Assert.True(Vector3.Dot(sign.transform.forward, (cat.transform.position - sign.transform.position).normalized) > 0.999f);
        NoErrors();
    }

    /// <summary>
    /// The expected speeds are 2 units/s walking and 5 units/s running; backing up is checked only
    /// through IsWalkBack. Each measurement starts after 0.04 s, so the speed-change frames stay
    /// out of the one-second window.
    /// </summary>
    [Fact]
    public void CareerLevel_CatWalksRunsBacksAndJumps()
    {
        Open(0, 0);
        Animator anim = cat.GetComponent<Animator>();
        Rigidbody body = cat.GetComponent<Rigidbody>();
        Engine.SetAxis("Vertical1", 1);
        Engine.Run(0.04f);
        float z = cat.transform.position.z;
        Engine.Run(1);
        Assert.Equal(z + 2, cat.transform.position.z, 3);
        Assert.True(anim.GetBool("IsWalking"));
        gm.CatRun();
        Engine.Run(0.04f);
        z = cat.transform.position.z;
        Engine.Run(1);
        Assert.Equal(z + 5, cat.transform.position.z, 3);
        Assert.True(anim.GetBool("IsRunning"));
        Engine.SetAxis("Vertical1", -1);
        Engine.Run(0.2f);
        Assert.True(anim.GetBool("IsWalkBack"));
        Engine.SetAxis("Vertical1", 1);
        Engine.Run(0.04f);
        z = cat.transform.position.z;
        Engine.Run(1);
        Assert.Equal(z + 2, cat.transform.position.z, 3);

        Engine.SetAxis("Vertical1", 0);
        Engine.Frame(0.02f);
        // The axis is released and one frame is run first, so the jump starts from an idle cat
        // standing on the Step box.
        gm.CatJump();
        Assert.Equal(10, body.velocity.y);
        Assert.True(anim.GetBool("IsJumping"));
        Engine.Frame(0.02f);
        // The idle cat still stands within the grounded ray, yet its jump goes on.
        float rising = body.velocity.y;
        Assert.True(rising > 0);
        // Lifting the cat five units takes it out of reach of the grounded ray, so this CatJump is
        // expected to leave the rising velocity as it is. After CatRun, the next CatJump is
        // expected to set the vertical velocity to 10 again, even at this height.
        cat.transform.position += new Vector3(0, 5, 0);
        gm.CatJump();
        Assert.Equal(rising, body.velocity.y);
        gm.CatRun();
        gm.CatJump();
        Assert.Equal(10, body.velocity.y);
        NoErrors();
    }

    /// <summary>
    /// The ally is expected to stand still at (0, 0, 1) until QuestBtn is pressed. Within 4 s it
    /// should then reach Way22 and stop its move animation. The cat follows it to the windmill
    /// trigger at z 7, which pays 300 from a start of 0 and unlocks level 2.
    /// </summary>
    [Fact]
    public void CareerLevel1_AllyWalksToTheWindmill_CatFollowsAndCompletesTheLevel()
    {
        PlayerPrefs.SetInt("Points", 0);
        Open(0, 1);
        Transform level = gm.levels.GetChild(1);
        GameObject ally = level.GetChild(2).gameObject;
        Assert.Equal("Follow your ally to the windMill", gm.questText.text);
        Assert.False(gm.RunBtn.activeSelf);
        Engine.Run(1);
        Assert.Equal(new Vector3(0, 0, 1), ally.transform.position);

        gm.QuestBtn();
        Engine.Run(4);
        Assert.Equal(level.GetChild(3).GetChild(22).position, ally.transform.position);
        Assert.False(ally.GetComponent<Animator>().GetBool("enemyMove"));
        WalkUntil(() => gm.levelUpPanel.activeSelf);
        // Child 1 of Level1 is the Windmill trigger. It is expected to stay in place after the
        // win, unlike the food corner of level 0.
        Assert.True(level.GetChild(1).gameObject.activeInHierarchy);
        Assert.Equal(300, Pref("Points"));
        Assert.Equal(2, Pref("UnlockedLevel"));
        NoErrors();
    }

    [Fact]
    public void CareerLevel2_AttackButtonKillsTheRat_LevelCompleteOpensXpMode()
    {
        // Starting at 1000 makes the payments readable: 50 for the kill gives 1050, and 300 for
        // the level gives 1350.
        PlayerPrefs.SetInt("Points", 1000);
        Open(0, 2, "mouse");
        // A duck the claws touch on the way is not the rat they kill.
        GameObject duck = Trigger("Duck", "duck", gm.levels.GetChild(2).gameObject, 0, 1.5f);
        Assert.Equal("Find And Kill The Rat", gm.questText.text);
        AttackUntilDead();
        Assert.Equal(1050, Pref("Points"));
        Assert.True(animal.GetComponent<Animator>().GetBool("enemyDie"));
        Assert.False(gm.AttackButton.GetComponent<Button>().interactable);

        // The level-up is expected about 6 s after the kill, by which time the dead rat has been
        // destroyed and the duck is still there.
        Engine.Run(6.1f);
        Assert.True(animal == null);
        Assert.True(duck != null);
        Assert.Equal("1/1", gm.QuestPanel.transform.GetChild(2).GetChild(0).GetComponent<Text>().text);
        Assert.True(gm.levelUpPanel.activeSelf);
        Assert.Equal(1350, Pref("Points"));
        Assert.Equal(3, Pref("UnlockedLevel"));
        Assert.Equal(1, Pref("IsXpModeOn"));
        Assert.True(gm.rewardedPanel.activeSelf);
        NoErrors();

        // Next is expected to leave for "Mode Selection" with XP mode switched on and CurentLevel
        // moved to 3.
        gm.Next();
        Engine.Frame(0.02f);
        Assert.Equal("Mode Selection", Scene());
        Assert.Equal(1, Pref("XpModeOn"));
        Assert.Equal(3, Pref("CurentLevel"));
    }

    [Fact]
    public void CheeseQuest_ThirteenthCheeseCompletesTheLevel()
    {
        PlayerPrefs.SetInt("Points", 0);
        Open(0, 0);
        // Twelve cheeses overlap at z 2 and the thirteenth stands alone at z 4. The first walk
        // stops when cheese index 11 disappears, so at that point exactly twelve have been
        // collected and no level-up may show yet.
        GameObject[] cheeses = new GameObject[13];
        for (int i = 0; i < 13; i++)
            (cheeses[i] = Trigger("Cheese", null, gm.levels.GetChild(0).gameObject, 0, i < 12 ? 2 : 4)).AddComponent<CheeseCount>();
        WalkUntil(() => !cheeses[11].activeSelf);
        Assert.False(gm.levelUpPanel.activeSelf);
        WalkUntil(() => gm.levelUpPanel.activeSelf);
        Assert.All(cheeses, c => Assert.False(c.activeSelf));
        Assert.Equal(300, Pref("Points"));
        NoErrors();
    }

    [Fact]
    public void Level6Completion_OpensKillModeOnce_RewardedOfferOnce()
    {
        PlayerPrefs.SetInt("Points", 1000);
        Open(0, 6, "spider");
        // Leaving level 6 through Menu before winning must not unlock kill mode.
        gm.Menu();
        Assert.Equal(0, Pref("IsKillModeOn"));
        Assert.Equal(0, Pref("KillModeOn"));
        gm.LevelCompletefunction();
        Assert.Equal(1, Pref("IsKillModeOn"));
        Assert.Equal(0, Pref("IsXpModeOn"));
        Assert.True(gm.rewardedPanel.activeSelf);
        gm.Next();
        Engine.Frame(0.02f);
        Assert.Equal("Mode Selection", Scene());
        Assert.Equal(1, Pref("KillModeOn"));
        Assert.Equal(7, Pref("CurentLevel"));

        // CurentLevel is set back to 6 to replay the level. Load runs through the sceneLoaded
        // handler registered by Open, so Build makes a new gm with the spider again. On this
        // second win no rewarded offer is expected, and UnlockedLevel stays 7.
        PlayerPrefs.SetInt("CurentLevel", 6);
        Load();
        GameManager first = gm;
        gm.LevelCompletefunction();
        Assert.False(gm.rewardedPanel.activeSelf);
        Assert.Equal(7, Pref("UnlockedLevel"));
        gm.Next();
        // The old GameManager is kept so the test can wait until Unity destroys it. That proves
        // Next reloaded "Game Play" instead of going to Mode Selection.
        RunUntil(() => first == null, 5);
        Assert.Equal("Game Play", Scene());
        Assert.Equal(7, Pref("CurentLevel"));
        NoErrors();
    }

    [Fact]
    public void LastLevel_SkipAndNextStayAtLevel40()
    {
        // Level index 39 is the last one. Its skip button is expected hidden, and SkipYes just
        // reloads the same level with both prefs still at 39.
        Open(0, 39);
        Assert.False(gm.skipbtn.activeSelf);
        GameManager first = gm;
        gm.SkipYes();
        Engine.Frame(0.02f);
        Assert.True(first == null);
        Assert.Equal(39, Pref("CurentLevel"));
        Assert.Equal(39, Pref("UnlockedLevel"));

        // After the reload, the new scene runs for a moment before LevelCompletefunction is called
        // on the freshly built gm.
        Engine.Run(0.04f);
        gm.LevelCompletefunction();
        Assert.True(gm.levelUpPanel.activeSelf);
        Assert.False(gm.nextbtn.activeSelf);
        gm.Next();
        Assert.Equal(39, Pref("CurentLevel"));
        NoErrors();
    }

    /// <summary>
    /// A bite is expected to take 0.022 off the health fill, so 1 becomes 0.978. The cat stays in
    /// the squirrel's reach until the auto-refill moves it to the SavePoint. The SavePoint is still
    /// within the 3 x 3 bite box, so health drains to 0 there. The extra life is expected to
    /// restore 0.7 only once; the next drain ends in game over with no offer.
    /// </summary>
    [Fact]
    public void CareerDangers_SquirrelBites_SavePoint_ExtraLifeOnce_ThenGameOver()
    {
        Open(0, 7, "squirrel");
        Assert.Equal("Kill The Squirrel!", gm.questText.text);
        WalkUntil(() => gm.AttackButton.GetComponent<Button>().interactable);
        Engine.Run(1);
        Assert.Equal(1, gm.PlayerFill.fillAmount);
        gm.MouseAttack();
        RunUntil(() => gm.PlayerFill.fillAmount < 1, 1);
        Assert.Equal(1 - 0.022f, gm.PlayerFill.fillAmount, 4);

        RunUntil(() => gm.HealthAutoRefillPanel.activeSelf, 25);
        Assert.Equal(GameObject.Find("SavePoint").transform.position, cat.transform.position);
        RunUntil(() => gm.ExtraTimePanel.activeSelf, 5);
        Assert.Equal(0, gm.PlayerFill.fillAmount);
        Assert.False(gm.gameoverpanel.activeSelf);
        gm.ExtraTimeYes();
        Assert.False(gm.ExtraTimePanel.activeSelf);
        Assert.Equal(0.7f, gm.PlayerFill.fillAmount, 4);

        RunUntil(() => gm.gameoverpanel.activeSelf, 30);
        Assert.False(gm.ExtraTimePanel.activeSelf);
        Assert.Equal(0, gm.PlayerFill.fillAmount);
        NoErrors();
    }

    [Fact]
    public void ExtraLifeOffer_WithoutNetwork_YesDoesNothing_NoEndsTheGame()
    {
        Open(0, 7, "squirrel");
        WalkUntil(() => gm.AttackButton.GetComponent<Button>().interactable);
        gm.MouseAttack();
        // Health is set to 0.05 so that a few bites empty it.
        gm.PlayerFill.fillAmount = 0.05f;
        RunUntil(() => gm.ExtraTimePanel.activeSelf, 5);
        // Without network, ExtraTimeYes is expected to change nothing. ExtraTimeNo then ends the
        // game and freezes time.
        Engine.Reachability = NetworkReachability.NotReachable;
        gm.ExtraTimeYes();
        Assert.True(gm.ExtraTimePanel.activeSelf);
        Assert.Equal(0, gm.PlayerFill.fillAmount);
        gm.ExtraTimeNo();
        Assert.False(gm.ExtraTimePanel.activeSelf);
        Assert.True(gm.gameoverpanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        NoErrors();
    }

    [Fact]
    public void CareerDangers_CarHitHurts_FallEndsTheGame()
    {
        Open(0, 0);
        GameObject level = gm.levels.GetChild(0).gameObject;
        // The car trigger at z 1.5 is expected to cost 0.05 health. The OnFall cliff at z 6 ends
        // the game, leaving health at 0.95 and leaving the cliff destroyed.
        Trigger("Car", "cars", level, 0, 1.5f);
        GameObject cliff = Trigger("Cliff", null, level, 0, 6);
        cliff.AddComponent<OnFall>();
        WalkUntil(() => gm.HealthMinusText.activeSelf);
        Assert.Equal(0.95f, gm.PlayerFill.fillAmount, 4);
        WalkUntil(() => gm.gameoverpanel.activeSelf);
        Assert.False(gm.HealthMinusText.activeSelf);
        Assert.Equal(0.95f, gm.PlayerFill.fillAmount, 4);
        Assert.Equal(0, Time.timeScale);
        Assert.True(cliff == null);
        NoErrors();
    }

    [Fact]
    public void LossAfterTheWinPanel_ShowsNoGameOver()
    {
        Open(0, 0);
        // The water at (6, 0, 6) lies on the same 45-degree line as the food corner at (3, 0, 3).
        // The cat reaches it only after winning, and losing it then must neither show game over
        // nor stop time.
        Trigger("Water", "water", gm.levels.GetChild(0).gameObject, 6, 6);
        TurnRight(45);
        WalkUntil(() => gm.levelUpPanel.activeSelf);
        WalkUntil(() => cat == null);
        Engine.Frame(0.02f);
        Assert.False(gm.gameoverpanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        NoErrors();
    }

    [Fact]
    public void Food_EatRestoresHealth_CollectShowsTheItem_EachComesBackAfter15s()
    {
        Open(0, 0);
        GameObject level = gm.levels.GetChild(0).gameObject;
        // The berry is at z 2 and the apple at z 5. Walking forward meets the berry first, and
        // both buttons are expected to light up together.
        GameObject berry = Trigger("Berry", "Berry", level, 0, 2), apple = Trigger("Apple", "apple", level, 0, 5);
        Button eat = gm.eatButton.GetComponent<Button>(), collect = gm.CollectBtn.GetComponent<Button>();
        gm.PlayerFill.fillAmount = 0.5f;
        WalkUntil(() => eat.interactable);
        Assert.True(collect.interactable);
        gm.OnEatFun();
        // Eating at half health is expected to add 0.15, giving 0.65.
        Assert.Equal(0.65f, gm.PlayerFill.fillAmount, 4);
        Assert.False(berry.activeSelf);
        Assert.False(eat.interactable || collect.interactable);
        Assert.True(gm.HealthAnimText.activeSelf);
        Assert.True(cat.GetComponent<Animator>().GetBool("IsEating"));
        Engine.Run(1.1f);
        Assert.False(gm.HealthAnimText.activeSelf);
        Assert.False(cat.GetComponent<Animator>().GetBool("IsEating"));
        // The berry vanished at eating time, and 1.1 s plus 14 s later it is back; the 15 s return
        // lies between those two checks.
        Engine.Run(14);
        // The cat still stands there, so the returned berry can be eaten again.
        Assert.True(berry.activeSelf);
        Assert.True(eat.interactable);

        // Walking past z 4.1 brings the cat to the apple trigger, which spans z 4.5 to 5.5.
        // Collecting is expected to show the apple image and leave health unchanged.
        WalkUntil(() => cat.transform.position.z > 4.1f);
        gm.OnCollectFun();
        Assert.False(apple.activeSelf);
        Assert.True(gm.appleCollectImg.activeSelf);
        Assert.False(eat.interactable || collect.interactable);
        Assert.Equal(0.65f, gm.PlayerFill.fillAmount, 4);
        Engine.Run(15);
        Assert.True(apple.activeSelf);
        NoErrors();
    }

    [Fact]
    public void HomeButton_MovesTheCatIntoTheCaveAndBack()
    {
        Open(0, 0);
        // A house trigger in the jungle lies two units ahead. A door tagged housecave lies inside
        // the cave two units past housecave, which stands at (20, 0, 0).
        Trigger("House", "house", gm.jungle, 0, 2);
        Trigger("CaveDoor", "housecave", gm.Cave, 20, 2);
        WalkUntil(() => gm.homeButton.activeSelf);
        gm.HomeBtn();
        Assert.True(gm.Cave.activeSelf);
        Assert.False(gm.jungle.activeSelf);
        Assert.Equal(gm.housecave.transform.position, cat.transform.position);

        // After the move to housecave, walking forward reaches the cave door. HomeBtn then takes
        // the cat out to housejungle at (0, 0, -3).
        WalkUntil(() => cat.GetComponent<Controller>().housecolinfo.tag == "housecave");
        gm.HomeBtn();
        Assert.False(gm.Cave.activeSelf);
        Assert.True(gm.jungle.activeSelf);
        Assert.Equal(gm.housejungle.transform.position, cat.transform.position);
        NoErrors();
    }

    [Fact]
    public void KillMode_90sHunt_TimeUpOffers30sOnce_ThenTimeComplete()
    {
        // Points starts at 1000, so the 50 for the kill shows as 1050 and the kill-mode doubling
        // as 1100.
        PlayerPrefs.SetInt("Points", 1000);
        Open(1, 0, "chicken");
        Assert.False(gm.animals.activeSelf);
        Assert.False(gm.QuestPanel.activeSelf);
        Assert.True(gm.ModeAnimal.activeSelf);
        Assert.False(cat.transform.GetChild(3).gameObject.activeSelf);
        Assert.Equal(gm.ModePlayer.transform.position, cat.transform.position);
        Assert.Equal(cat.transform, map.playerTransform);
        // The 90 s kill-mode timer is expected to read 89 once the scene has run briefly.
        Assert.Equal("Timer :89", gm.timertxt.text);
        AttackUntilDead();
        Assert.Equal(1050, Pref("Points"));
        // Dropping health to 0.05 is expected to show the auto-refill panel within a frame and
        // move the cat to the SavePoint.
        gm.PlayerFill.fillAmount = 0.05f;
        Engine.Frame(0.02f);
        Assert.True(gm.HealthAutoRefillPanel.activeSelf);
        Assert.Equal(GameObject.Find("SavePoint").transform.position, cat.transform.position);

        // Long waits use 0.1 s frames to keep the frame count down; 90 s is then at most 900
        // frames.
        RunUntil(() => gm.ModeKilextrTimeaPanel.activeSelf, 90, 0.1f);
        Assert.Equal(0, Time.timeScale);
        Assert.False(gm.timertxt.gameObject.activeSelf);
        // The extra 30 s is expected only while the network is reachable. An offline press leaves
        // the offer open.
        Engine.Reachability = NetworkReachability.NotReachable;
        gm.ModeKilTimeOverYes();
        Assert.True(gm.ModeKilextrTimeaPanel.activeSelf);
        Engine.Reachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        gm.ModeKilTimeOverYes();
        Assert.False(gm.ModeKilextrTimeaPanel.activeSelf);
        Assert.True(gm.timertxt.gameObject.activeSelf);

        float extra = Time.time;
        RunUntil(() => gm.ModeKilTimeCompletePanel.activeSelf, 31, 0.1f);
        // The 0.1 s frames can overshoot by one step, hence the 29.8 to 30.2 s window around the
        // 30 extra seconds.
        Assert.InRange(Time.time - extra, 29.8f, 30.2f);
        Assert.False(gm.ModeKilextrTimeaPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(" Earning : 1050", gm.killModeEarning.text);
        Assert.True(gm.rewardedPanel.activeSelf);
        gm.killModeTwo();
        Assert.Equal(1100, Pref("Points"));
        Assert.Equal("1100", gm.killModeEarning.text);
        NoErrors();
    }

    [Fact]
    public void KillMode_SpiderAtAWayPoint_HeadsForTheNext()
    {
        Open(1, 0, "spider");
        // A trigger tagged WayPoint with a Rigidbody overlaps the spider at (0, 0, 3). After one
        // frame the spider is expected to be moving toward one of ModeSpiderWaypoints, which Build
        // filled with its shared way-point array.
        Trigger("Way", "WayPoint", gm.ModeAnimal, 0, 3).AddComponent<Rigidbody>();
        Engine.Frame(0.02f);
        Assert.True(animal.GetComponent<Animator>().GetBool("enemyMove"));
        Assert.Contains(animal.GetComponent<AnimalAI>().Target.gameObject, gm.ModeSpiderWaypoints);
        NoErrors();
    }

    [Fact]
    public void XpMode_50sCoinRun_TimeUpOffers30sOnce_CoinsPaidTwentyEach()
    {
        PlayerPrefs.SetInt("Points", 100);
        // A leftover counter of 7 checks that loading XP mode resets the coin count to 0.
        PlayerPrefs.SetInt("coinCounter", 7);
        Open(2, 0);
        Assert.Equal(0, Pref("coinCounter"));
        Assert.True(gm.Coines.activeSelf);
        Assert.False(gm.Modeminimap.activeSelf);
        Assert.False(gm.ModeAnimal.activeSelf);
        Assert.False(gm.animals.activeSelf);
        Assert.Equal("Timer :49", gm.timertxt.text);
        // The coins at z 2 and z 4 are picked up in that order. The 50 s timer then runs out, one
        // extra 30 s is granted, and each coin pays 20: 2 × 20 = 40, on top of 100 for a total of
        // 140.
        GameObject first = Trigger("Coin", "Coins", gm.Coines, 0, 2), second = Trigger("Coin", "Coins", gm.Coines, 0, 4);
        WalkUntil(() => !second.activeSelf);
        Assert.False(first.activeSelf);
        Assert.Equal(2, Pref("coinCounter"));
        Assert.Equal("2", gm.GamePlayEarnings.text);

        RunUntil(() => gm.extrTimeaPanel.activeSelf, 50, 0.1f);
        Assert.Equal(0, Time.timeScale);
        gm.TimeOverYes();
        Assert.False(gm.extrTimeaPanel.activeSelf);
        float extra = Time.time;
        RunUntil(() => gm.TimeCompletePanel.activeSelf, 31, 0.1f);
        Assert.InRange(Time.time - extra, 29.8f, 30.2f);
        Assert.False(gm.extrTimeaPanel.activeSelf);
        Assert.Equal("Total Coins  :2", gm.TotalCoines.text);
        Assert.Equal(" Earning : 40", gm.EarningCoines.text);
        Assert.Equal(140, Pref("Points"));
        NoErrors();
    }

    [Fact]
    public void XpModeTimeUp_WithoutNetwork_YesDoesNothing_NoPaysOnce()
    {
        // Points is never set here. The single coin must pay 20 exactly once, so the value is
        // checked again after another second.
        Open(2, 0);
        GameObject coin = Trigger("Coin", "Coins", gm.Coines, 0, 2);
        WalkUntil(() => !coin.activeSelf);
        RunUntil(() => gm.extrTimeaPanel.activeSelf, 50, 0.1f);
        Engine.Reachability = NetworkReachability.NotReachable;
        gm.TimeOverYes();
        Assert.True(gm.extrTimeaPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        gm.TimeOverNo();
        Assert.True(gm.TimeCompletePanel.activeSelf);
        Assert.Equal(20, Pref("Points"));
        Engine.Run(1);
        Assert.Equal(20, Pref("Points"));
        NoErrors();
    }
}
