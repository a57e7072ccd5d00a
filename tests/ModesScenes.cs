// Builds the scenes of the destruction, stunt, pool and career levels: only what their managers touch.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public abstract class ModesTest : EngineTest
{
    /// <summary>The inactive root of the scene being built (made after the base class's Reset).</summary>
    protected GameObject S;

    /// <summary>Loads the named (empty) scene, then starts a new root to build it under.</summary>
    protected void Enter(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame(0.02f);
        S = Inactive(scene);
    }

    protected GameObject Go(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        return Obj(name, parent ?? S, tag, active);
    }

    protected static void Online(bool on)
    {
        Engine.Reachability = on ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
    }

    protected GameObject Off(string name) { return Go(name, null, false); }
    protected Text Txt() { return Label("text", S); }

    protected GameObject Loading()
    {
        GameObject l = Off("Loading");
        l.AddComponent<Image>();
        return l;
    }

    /// <summary>Wakes the scene and runs two frames: the managers' Start, then the cats' Start.</summary>
    protected void Play()
    {
        S.SetActive(true);
        Engine.Frame(0.02f);
        Engine.Frame(0.02f);
    }


    protected static void Walk(float seconds)
    {
        Engine.SetAxis("Vertical1", 1);
        Engine.Run(seconds);
        Engine.SetAxis("Vertical1", 0);
    }

    /// <summary>A trigger box at local z under parent.</summary>
    protected GameObject Spot(GameObject parent, float z, string tag = null)
    {
        GameObject g = Go(tag ?? "spot", parent, true, tag);
        g.transform.localPosition = new Vector3(0, 0, z);
        g.AddComponent<BoxCollider>().isTrigger = true;
        return g;
    }

    /// <summary>An inactive cat tagged Player: two hats, then a body part (child 2).</summary>
    protected GameObject Cat<T>(string name) where T : Component
    {
        GameObject c = Go(name, null, false, "Player");
        c.AddComponent<Rigidbody>();
        c.AddComponent<CapsuleCollider>();
        c.AddComponent<Animator>();
        c.AddComponent<AudioSource>();
        Go("hat0", c, false);
        Go("hat1", c, false);
        Go("body", c);
        c.AddComponent<T>();
        return c;
    }

    protected static GameObject Kid(GameObject go, int i) { return go.transform.GetChild(i).gameObject; }

    /// <summary>count inactive levels spaced along x, each with its spawn point as child 0.</summary>
    protected Transform Levels(int count, float spacing)
    {
        GameObject levels = Go("levels");
        for (int i = 0; i < count; i++)
        {
            GameObject level = Go("level" + i, levels, false);
            level.transform.position = new Vector3(spacing * i, 0, 0);
            Go("spawn", level).transform.localPosition = Vector3.zero;
        }
        return levels.transform;
    }

    /// <summary>The quest panel: an Animator and count inactive icons, each with its counter Text.</summary>
    protected GameObject Quest(int count)
    {
        GameObject q = Go("QuestPanel");
        q.AddComponent<Animator>();
        for (int i = 0; i < count; i++) Label("count", Go("icon" + i, q, false));
        return q;
    }

    /// <summary>Two pages of locked level buttons, each with an inactive highlight child.</summary>
    protected Transform Pages(int perPage)
    {
        GameObject levels = Go("levels");
        for (int p = 0; p < 2; p++)
        {
            GameObject page = Go("page" + p, levels);
            for (int i = 0; i < perPage; i++)
            {
                Button b = Btn("level" + i, page);
                b.interactable = false;
                Go("mark", b.gameObject, false);
            }
        }
        return levels.transform;
    }

    /// <summary>A level selection scene (destruction or stunt) with its level pages, a locked Play button, started.</summary>
    protected T Selection<T>(string scene, int perPage) where T : MonoBehaviour
    {
        Enter(scene);
        T sel = Go("Selection").AddComponent<T>();
        sel.gameObject.AddComponent<AudioSource>();
        Button play = Btn("Play", S);
        play.interactable = false;
        foreach (var (field, value) in new (string, object)[] { ("levels", Pages(perPage)), ("playbtn", play), ("Loading", Off("Loading")), ("mypoints", Txt()) })
            typeof(T).GetField(field).SetValue(sel, value);
        Play();
        return sel;
    }

    protected static Button LevelBtn(Transform levels, int page, int i)
    {
        return levels.GetChild(page).GetChild(i).GetComponent<Button>();
    }

    /// <summary>The destruction scene at the given level (or the saved one when -1); level i stands at x = 10 i.</summary>
    protected DestructionGameManager Destruction(int level = -1)
    {
        if (level >= 0) PlayerPrefs.SetInt("CurentDestructionLevel", level);
        Enter("DestructionGamePlay");
        DestructionGameManager gm = Go("GameManager").AddComponent<DestructionGameManager>();
        gm.questText = Txt();
        gm.Earnings = Txt();
        gm.GamePlayEarnings = Txt();
        gm.QuestPanel = Quest(13);
        gm.loading = Loading();
        gm.PausePanel = Off("Pause");
        gm.skipPanel = Off("Skip");
        gm.levelUpPanel = Off("LevelUp");
        gm.rewardedPanel = Off("Rewarded");
        gm.CatActionBtn = Off("Action");
        gm.nextbtn = Go("Next");
        gm.skipbtn = Go("SkipBtn");
        gm.TwoExBtn = Go("2x");
        gm.Lights = Go("Lights");
        gm.ScratchSound = Clip(1);
        gm.levels = Levels(30, 10);
        gm.Cameras = new[] { Off("cam0"), Off("cam1"), Off("cam2"), Off("cam3") };
        gm.ScratchPaths = new GameObject[4];
        int[] scratchLevels = { 4, 10, 0, 18 };
        for (int k = 0; k < 4; k++)
        {
            gm.ScratchPaths[k] = Spot(Kid(gm.levels.gameObject, scratchLevels[k]), 1.5f);
            gm.ScratchPaths[k].SetActive(false);
            gm.ScratchPaths[k].AddComponent<ScratchConditioner>();
        }
        gm.playerCats = new[] { Cat<Controller1>("cat0"), Cat<Controller1>("cat1") };
        foreach (GameObject cat in gm.playerCats) cat.GetComponent<Controller1>().Hats = new[] { Kid(cat, 0), Kid(cat, 1) };
        return gm;
    }

    /// <summary>The stunt scene: its levels all at the origin, where the cat stands.</summary>
    protected StuntGameManager Stunt(int level = -1)
    {
        if (level >= 0) PlayerPrefs.SetInt("CurrentStuntLevel", level);
        Enter("CatStuntGame");
        StuntGameManager gm = Go("GameManager").AddComponent<StuntGameManager>();
        gm.gameObject.AddComponent<AudioSource>();
        gm.questText = Txt();
        gm.timertxt = Txt();
        gm.GamePlayEarnings = Txt();
        gm.GameWinEarnings = Txt();
        gm.TimeUpEarning = Txt();
        gm.QuestPanel = Quest(0);
        gm.loading = Loading();
        gm.gameoverpanel = Off("GameOver");
        gm.levelUpPanel = Off("LevelUp");
        gm.PausePanel = Off("Pause");
        gm.skipPanel = Off("Skip");
        gm.ExtraTimePanel = Off("ExtraTime");
        gm.TimeCompletePanel = Off("TimeComplete");
        gm.rewardedPanel = Off("Rewarded");
        gm.nextbtn = Go("Next");
        gm.skipbtn = Go("SkipBtn");
        gm.TwoExBtn = new[] { Go("2x"), Go("2x") };
        gm.levels = Levels(20, 0);
        gm.players = new[] { Cat<Controller>("cat") };
        return gm;
    }

    /// <summary>The pool: the catching cat is the manager's trigger; a mouse and a lobster wait out of reach.</summary>
    protected CollectionManager Pool(float seconds)
    {
        Enter("Collection");
        GameObject cat = Go("Cat");
        cat.AddComponent<BoxCollider>().isTrigger = true;
        cat.AddComponent<Rigidbody>();
        cat.AddComponent<Animator>();
        cat.AddComponent<AudioSource>();
        CollectionManager gm = cat.AddComponent<CollectionManager>();
        gm.Timer = seconds;
        gm.timertxt = Txt();
        gm.Earnings = Txt();
        gm.TimePanelEarnings = Txt();
        gm.CoinAnimImg = Off("Coin");
        gm.ExtraTimePanel = Off("ExtraTime");
        gm.GameOverPanel = Off("GameOver");
        gm.TimeCompletePanel = Off("TimeComplete");
        gm.PausePanel = Off("Pause");
        gm.Tutorial1 = Off("Tutorial1");
        gm.Tutorial2 = Off("Tutorial2");
        gm.rewardedPanel = Off("Rewarded");
        gm.loading = Loading();
        gm.TwoExBtn = new[] { Go("2x") };
        gm.mouse = Spot(S, 5, "mouse");
        gm.lobster = Spot(S, 9, "lobster");
        return gm;
    }

    /// <summary>A career level (Mode 0) with the menus' panels; the cat stands at the origin.</summary>
    protected GameManager Career(int level)
    {
        PlayerPrefs.SetInt("CurentLevel", level);
        Enter("Game Play");
        GameObject arrow = Go("Arrow");
        arrow.AddComponent<Image>();
        Go("Map").AddComponent<MapCanvasController>().mapArrow = arrow.AddComponent<MapArrow>();
        GameManager gm = Go("GameManager").AddComponent<GameManager>();
        gm.gameObject.AddComponent<AudioSource>();
        gm.AttackButton = Go("Attack");
        gm.AttackButton.AddComponent<AudioSource>();
        gm.TimerObj = Go("Timer");
        gm.Coines = Go("Coins");
        gm.ModeAnimal = Go("ModeAnimal");
        gm.timertxt = Txt();
        gm.questText = Txt();
        gm.Earnings = Txt();
        gm.GamePlayEarnings = Txt();
        gm.PlayerFill = Go("Health").AddComponent<Image>();
        gm.QuestPanel = Quest(8);
        gm.levels = Levels(level + 1, 0);
        gm.tutorials = Off("Tutorials").transform;
        gm.loading = Loading();
        gm.PausePanel = Off("Pause");
        gm.skipPanel = Off("Skip");
        gm.levelUpPanel = Off("LevelUp");
        gm.rewardedPanel = Off("Rewarded");
        gm.RateUs1 = Off("RateUs1");
        gm.RateUs2 = Off("RateUs2");
        gm.RateUs3 = Off("RateUs3");
        gm.nextbtn = Go("Next");
        gm.skipbtn = Go("SkipBtn");
        gm.TwoExBtn = new[] { Go("2x") };
        gm.DaynightBtn = Go("DayNight");
        gm.DaynightBtn.AddComponent<Image>();
        gm.Dlight = Go("Light").AddComponent<Light>();
        gm.Skyboxes = new[] { new Material(null), new Material(null) };
        gm.daynight = new[] { new Sprite(), new Sprite() };
        gm.players = new[] { Cat<Controller>("cat") };
        return gm;
    }
}
