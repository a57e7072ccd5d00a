// Does Unity's part for one career run, and no more: each time SceneManager loads a scene, it
// builds the objects that the game's scripts touch there, then presses the buttons a player would
// and holds the forward axis until the first level is complete. Menu and game logic are the game's.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Program
{
    /// <summary>
    /// With frames of exactly the fixed step and a time scale of 1, each Engine.Frame runs one
    /// FixedUpdate before its Update.
    /// </summary>
    const float Step = Engine.FixedStep;

    /// <summary>
    /// Each stage calls the handler a button would call, then lets Enter run frames until that
    /// handler's LoadScene has taken effect; a stage that never reaches its scene ends the run with
    /// an exception from Enter, not with an exit code.
    /// </summary>
    static int Main()
    {
        // Engine.Frame raises sceneLoaded only after it has destroyed the previous scene's objects
        // that were not kept on load, so Build fills an emptied world; the game's own LoadScene
        // calls reach Build the same way.
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
        // This only queues the name; nothing loads until Enter runs the first frame.
        SceneManager.LoadScene("Main Menu");
        Enter("Main Menu");

        Object.FindObjectOfType<MainMenu>().CareerMod();
        Enter("Car Selection");

        Object.FindObjectOfType<CarSelection>().SelectBtnFun();
        Enter("Level Selection");

        LevelSelection selection = Object.FindObjectOfType<LevelSelection>();
        // Makes Level1, the first child of Page1 under Levels as built in LevelSelectionScene, the
        // EventSystem's selected object before the level handlers run.
        EventSystem.current.SetSelectedGameObject(selection.levels.GetChild(0).GetChild(0).gameObject);
        selection.PlayLevel(0);
        selection.PlayFun();
        Enter("Game Play");

        // Input.GetAxis returns this value as it is, and it stays at 1 for every following frame.
        Engine.SetAxis("Vertical1", 1);
        GameObject levelUp = GameManager.Instance.levelUpPanel;
        // At most 60 s of unscaled frame time, which is 3000 frames of 0.02 s, stopping after the
        // first frame that leaves the panel active.
        for (float t = 0; t < 60 && !levelUp.activeInHierarchy; t += Step) Engine.Frame(Step);

        // A key that was never set reads as 0 through GetInt's default.
        Console.WriteLine("Points: " + PlayerPrefs.GetInt("Points"));
        Console.WriteLine("UnlockedLevel: " + PlayerPrefs.GetInt("UnlockedLevel"));
        if (!levelUp.activeInHierarchy) Console.WriteLine("The level-up panel never showed.");
        // Exceptions thrown inside the game's messages and coroutines never reach Main: Engine
        // catches them and writes lines that begin with Exception, so this scan is what turns them
        // into a failure.
        bool thrown = Engine.Log.Any(line => line.StartsWith("Exception"));
        // Exit code 0 only when the level was completed and no exception was logged; otherwise 1.
        return levelUp.activeInHierarchy && !thrown ? 0 : 1;
    }

    /// <summary>Runs frames until the scene is loaded, then one more for its scripts' Start.</summary>
    static void Enter(string scene)
    {
        // At most 500 frames, or 10 s at 0.02 s each. The new name shows right after the frame
        // that loaded it, because Engine switches scenes after that frame's own work.
        for (int i = 0; i < 500 && SceneManager.GetActiveScene().name != scene; i++) Engine.Frame(Step);
        if (SceneManager.GetActiveScene().name != scene) throw new Exception("Never reached " + scene);
        Engine.Frame(Step);
    }

    static void Build(string scene)
    {
        Console.WriteLine("Scene: " + scene);
        // The root is built inactive and switched on only after every field below is set, so
        // activation sees the whole scene.
        GameObject root = Obj(scene, null, false);
        // A name outside these four gets only its empty root.
        if (scene == "Main Menu") MainMenuScene(root);
        else if (scene == "Car Selection") CarSelectionScene(root);
        else if (scene == "Level Selection") LevelSelectionScene(root);
        else if (scene == "Game Play") GamePlayScene(root);
        root.SetActive(true);
    }

    static void MainMenuScene(GameObject root)
    {
        MainMenu menu = Script<MainMenu>("Main Menu", root);
        menu.Loading = Obj("Loading", root, false);
        menu.playBtn = Obj("Play", root);
        menu.playBtn.AddComponent<AudioSource>();
    }

    static void CarSelectionScene(GameObject root)
    {
        CarSelection shop = Script<CarSelection>("Car Selection", root);
        // Each per-car array has one entry, for car index 0, the only car, and its price is 0.
        shop.Cars = new[] { Obj("Cat", root, false) };
        shop.carprice = new[] { 0 };
        shop.speed = new[] { 0.6f };
        shop.acceleration = new[] { 0.5f };
        shop.handling = new[] { 0.7f };
        shop.grip = new[] { 0.4f };
        // Four images, Spec0 to Spec3.
        shop.Specs = Enumerable.Range(0, 4).Select(i => Add<Image>("Spec" + i, root)).ToArray();
        shop.mypoints = Add<Text>("Points", root);
        shop.CarpriceTxt = Add<Text>("Price", root);
        shop.LockImg = Obj("Lock", root);
        // An empty array, not null.
        shop.InAppButtons = new GameObject[0];
        shop.Loading = Obj("Loading", root, false);
    }

    static void LevelSelectionScene(GameObject root)
    {
        LevelSelection selection = Script<LevelSelection>("Level Selection", root);
        GameObject levels = Obj("Levels", root);
        // The level button and the Play button both start non-interactable, and Level1 also
        // carries an inactive Selected child.
        Button first = Add<Button>("Level1", Obj("Page1", levels));
        first.interactable = false;
        Obj("Selected", first.gameObject, false);
        selection.levels = levels.transform;
        selection.playbtn = Add<Button>("Play", root);
        selection.playbtn.interactable = false;
        selection.mypoints = Add<Text>("Points", root);
        selection.Loading = Obj("Loading", root, false);
    }

    static void GamePlayScene(GameObject root)
    {
        GameManager game = Script<GameManager>("GameManager", root);
        // Level1 is inactive and sits under Levels with a Start object and the FoodCorner;
        // game.levels below is Levels itself, Level1's parent.
        GameObject level = Obj("Level1", Obj("Levels", root), false);
        Obj("Start", level);
        GameObject food = Obj("FoodCorner", level);
        // The FoodCorner is a trigger tagged foodCorner, 5 units along z.
        food.tag = "foodCorner";
        food.transform.position = new Vector3(0, 0, 5);
        food.AddComponent<BoxCollider>().isTrigger = true;
        game.levels = level.transform.parent;

        // The cat starts inactive, and players holds it at index 0, matching the single car set up
        // in Car Selection.
        GameObject cat = Obj("Cat", root, false);
        cat.AddComponent<Rigidbody>();
        cat.AddComponent<CapsuleCollider>();
        cat.AddComponent<Animator>();
        cat.AddComponent<Controller>();
        game.players = new[] { cat };

        MapCanvasController map = Add<MapCanvasController>("MiniMap", root);
        // The arrow is an Image object that carries MapArrow, which MapCanvasController turns once
        // its playerTransform is set.
        map.mapArrow = Add<Image>("Arrow", map.gameObject).gameObject.AddComponent<MapArrow>();
        game.tutorials = Obj("Tutorials", root, false).transform;
        game.QuestPanel = Obj("QuestPanel", root);
        game.QuestPanel.AddComponent<Animator>();
        game.TimerObj = Obj("Timer", root);
        game.timertxt = Add<Text>("TimerText", root);
        game.Coines = Obj("Coins", root);
        game.ModeAnimal = Obj("ModeAnimal", root);
        game.AttackButton = Obj("Attack", root);
        game.GamePlayEarnings = Add<Text>("Earnings", root);
        game.PlayerFill = Add<Image>("Health", root);
        // This starts inactive; Main waits for it to become active in the hierarchy. Its
        // LevelUpEarnings text lives inside it.
        game.levelUpPanel = Obj("LevelUp", root, false);
        game.Earnings = Add<Text>("LevelUpEarnings", game.levelUpPanel);
    }

    /// <summary>An object with the scene's script and the AudioSource that its Start plays.</summary>
    static T Script<T>(string name, GameObject root) where T : MonoBehaviour
    {
        GameObject go = Obj(name, root);
        // The AudioSource is added before the script, so both are on the object when it is
        // returned.
        go.AddComponent<AudioSource>();
        return go.AddComponent<T>();
    }

    static T Add<T>(string name, GameObject parent) where T : Component { return Obj(name, parent).AddComponent<T>(); }

    /// <summary>
    /// The object is active unless told otherwise, and a null parent leaves it at the top level.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }
}
