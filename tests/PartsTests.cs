/*
 * Exercises standalone game parts by building them under the scene root, stepping frames and
 * checking the results. The parts are hurdles and goals, audio, doors, carrot placement, raycasts,
 * ads, camera image effects, screenshots, the minimap and light fading. Much of the outcome lives
 * in static StaticVariables fields, so the constructor and Dispose reset them around each test.
 * Private state is read through reflection: the AudioSource fields of AudioScript and the
 * m_Material field of ImageEffectBase.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PartsTests : EngineTest, System.IDisposable
{
    /// <summary>
    /// xUnit creates a new instance per test and calls Dispose after it. Resetting here as well
    /// clears leftovers from an earlier test before this one builds its scene.
    /// </summary>
    public PartsTests() { Dispose(); }

    public void Dispose()
    {
        // Sounds start enabled and the counters at zero, so a test that turns sounds off or sets
        // LevelCounter does not carry that into the next test.
        StaticVariables.soundsEnabled = true;
        StaticVariables.HurdleCross = 0;
        StaticVariables.GameSuccess = false;
        StaticVariables.GameFail = false;
        StaticVariables.LevelCounter = 0;
    }

    static IEnumerable<AudioSource> Sources(AudioScript audio)
    {
        // Collects every private instance field of AudioScript whose value is an AudioSource.
        // Fields of other types, and null values, drop out in OfType.
        return typeof(AudioScript).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(f => f.GetValue(audio)).OfType<AudioSource>();
    }

    /// <summary>
    /// Single throws if no source, or more than one, holds the clip, so each lookup also checks
    /// that the clip has exactly one source.
    /// </summary>
    static AudioSource Source(AudioScript audio, AudioClip clip) { return Sources(audio).Single(s => s.clip == clip); }

    static AudioSource Source(AudioScript audio, string clip) { return Sources(audio).Single(s => s.clip.name == clip); }

    static Material MaterialOf(ImageEffectBase effect)
    {
        // Reads the private material the effect built for itself; it is null when none was
        // created.
        return (Material)typeof(ImageEffectBase).GetField("m_Material", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(effect);
    }

    [Fact]
    public void HurdlesCountOnceAndGoalsNeedTheirCrossings()
    {
        Obj("HudCamera").AddComponent<AudioScript>();
        Body(Obj("Hurdle"), Vector3.zero, trigger: true).AddComponent<HurdleScript>();
        // The finish needs one hurdle crossing before it counts.
        Body(Obj("Finish"), new Vector3(10, 0, 0), trigger: true).AddComponent<FInishPointScript>().HurdleCross = 1;
        Body(Obj("Goal"), new Vector3(20, 0, 0), trigger: true).AddComponent<GoalScript>();
        GameObject ball = Body(Obj("Ball", "Football"), new Vector3(0, 0, 50), rigidbody: true);
        // The cat starts on the finish before any crossing and then moves to the goal; neither
        // step is expected to set GameSuccess.
        GameObject cat = Body(Obj("Cat", "Player"), new Vector3(10, 0, 0), rigidbody: true);
        Activate();
        Engine.Frame(0.02f);
        cat.transform.position = new Vector3(20, 0, 0);
        Engine.Frame(0.02f);
        Assert.False(StaticVariables.GameSuccess);
        // The cat enters the hurdle trigger twice, with an exit between, and this must still count
        // as one crossing.
        foreach (float x in new[] { 0f, -10f, 0f })
        {
            cat.transform.position = new Vector3(x, 0, 0);
            Engine.Frame(0.02f);
        }
        Assert.Equal(1, StaticVariables.HurdleCross);
        // With one crossing recorded, the finish now succeeds.
        cat.transform.position = new Vector3(10, 0, 0);
        Engine.Frame(0.02f);
        Assert.True(StaticVariables.GameSuccess);
        // Cleared so the next assertion shows that the ball at the goal sets it again.
        StaticVariables.GameSuccess = false;
        ball.transform.position = new Vector3(20, 0, 0);
        Engine.Frame(0.02f);
        Assert.True(StaticVariables.GameSuccess);
        Assert.False(StaticVariables.GameFail);
        NoErrors();
    }

    [Fact]
    public void HittingAHurdleFailsTheRunAndDropsIt()
    {
        // The hurdle reaction is checked with LevelCounter at 4; the net test uses 8 with its own
        // Level1 setup.
        StaticVariables.LevelCounter = 4;
        AudioScript audio = Obj("HudCamera").AddComponent<AudioScript>();
        // Both clips are one second long, so their sources have something to play when the hit
        // starts them.
        audio.CatSoundClip = Clip(1);
        audio.WoodCollisionClip = Clip(1);
        Animation swing = Obj("Swing").AddComponent<Animation>();
        GameObject hurdle = Obj("Hurdle");
        // The capsule is solid, not a trigger, so the cat collides with it. After the hit the
        // hurdle is expected to gain a BoxCollider, turn non-kinematic and have its swing
        // animation and ArrowMovement disabled.
        hurdle.AddComponent<CapsuleCollider>();
        hurdle.AddComponent<Rigidbody>().isKinematic = true;
        ArrowMovement mover = hurdle.AddComponent<ArrowMovement>();
        hurdle.AddComponent<HurdleScript>().AnimObject = swing.gameObject;
        Body(Obj("Cat", "Player"), Vector3.zero, rigidbody: true);
        Activate();
        Engine.Frame(0.02f);
        Assert.True(StaticVariables.GameFail);
        Assert.False(hurdle.GetComponent<Rigidbody>().isKinematic);
        Assert.False(swing.enabled);
        Assert.False(mover.enabled);
        Assert.NotNull(hurdle.GetComponent<BoxCollider>());
        Assert.True(Source(audio, audio.CatSoundClip).isPlaying);
        Assert.True(Source(audio, audio.WoodCollisionClip).isPlaying);
        NoErrors();
    }

    [Fact]
    public void NetInLevelOneFailsTheRunAndStopsTheRotators()
    {
        // Keeps the test root alive across the scene load, so the objects built next are still
        // under it.
        Object.DontDestroyOnLoad(Root);
        SceneManager.LoadScene("Level1");
        Engine.Frame(0.02f);
        StaticVariables.LevelCounter = 8;
        Obj("HudCamera").AddComponent<AudioScript>();
        // Each rotator's object is named and tagged with the same string.
        ArrowMovement[] rotators = new[] { "Rotator", "Rotator2", "Rotator3" }.Select(t => Obj(t, t).AddComponent<ArrowMovement>()).ToArray();
        Body(Obj("Net", "Net"), Vector3.zero, trigger: true).AddComponent<HurdleScript>();
        Body(Obj("Cat", "Player"), Vector3.zero, rigidbody: true);
        Activate();
        Engine.Frame(0.02f);
        Assert.True(StaticVariables.GameFail);
        // Touching the Net-tagged trigger at level 8 fails the run and is expected to disable all
        // three rotators.
        Assert.All(rotators, r => Assert.False(r.enabled));
        NoErrors();
    }

    [Fact]
    public void OneRandomDoorOpens()
    {
        // A fixed seed makes the door picks repeatable. The last assertion depends on seed 7
        // yielding all three indices across the twelve houses.
        Random.InitState(7);
        GameObject[][] sets = new GameObject[12][];
        for (int i = 0; i < sets.Length; i++)
        {
            GameObject house = Obj("House" + i);
            sets[i] = new[] { Obj("Door0", house), Obj("Door1", house), Obj("Door2", house) };
            house.AddComponent<DoorScript>().Doors = sets[i];
        }
        Activate();
        Engine.Frame(0.02f);
        // Exactly one door per house ends up inactive.
        Assert.All(sets, doors => Assert.Single(doors, d => !d.activeSelf));
        Assert.Equal(new[] { 0, 1, 2 }, sets.Select(doors => doors.ToList().FindIndex(d => !d.activeSelf)).Distinct().OrderBy(i => i));
    }

    /// <summary>
    /// Records the position of every instance as it wakes, giving the test a list of where carrots
    /// were spawned.
    /// </summary>
    class Placed : MonoBehaviour
    {
        /// <summary>
        /// The list is static, so all clones share it; it outlives each test and must be cleared
        /// before use.
        /// </summary>
        internal static readonly List<Vector3> Spots = new List<Vector3>();
        void Awake() { Spots.Add(transform.position); }
    }

    [Fact]
    public void CarrotsGoToDistinctSpots()
    {
        Random.InitState(1);
        // The template lives outside Root and is active, so AddComponent runs Awake at once and
        // records its origin spot. The Clear that follows drops that entry.
        GameObject carrot = new GameObject("Carrot");
        carrot.AddComponent<Placed>();
        Placed.Spots.Clear();
        Transform[] field = Enumerable.Range(0, 5).Select(i => Obj("Spot" + i).transform).ToArray();
        Transform[] yard = Enumerable.Range(0, 2).Select(i => Obj("Yard" + i).transform).ToArray();
        for (int i = 0; i < 5; i++) field[i].position = new Vector3(i, 0, 0);
        for (int i = 0; i < 2; i++) yard[i].position = new Vector3(100 + i, 0, 0);
        // Three carrots over five spots must land on three distinct spots.
        PrefabsPlacement few = Obj("Field").AddComponent<PrefabsPlacement>();
        few.NoofCarrots = 3;
        few.ElementPositions = field;
        few.Carrot = carrot;
        PrefabsPlacement many = Obj("Yard").AddComponent<PrefabsPlacement>();
        // With four carrots but only two spots, the test expects exactly two carrots, one per
        // spot.
        many.NoofCarrots = 4;
        many.ElementPositions = yard;
        many.Carrot = carrot;
        Activate();
        Engine.Frame(0.02f);
        // The yard spots sit at x 100 and 101, so x = 50 separates the two placements.
        List<Vector3> inField = Placed.Spots.Where(p => p.x < 50).ToList();
        Assert.Equal(3, inField.Count);
        Assert.Equal(3, inField.Distinct().Count());
        Assert.All(inField, p => Assert.Contains(field, s => s.position == p));
        Assert.Equal(yard.Select(s => s.position), Placed.Spots.Where(p => p.x >= 50).OrderBy(p => p.x));
        NoErrors();
    }

    [Fact]
    public void RayDownTellsAStickFromOtherGround()
    {
        GameObject paw = Obj("Paw");
        // The paw starts one unit above a Stick-tagged box centred at y 1.
        paw.transform.position = new Vector3(0, 2, 0);
        GameObject stick = Body(Obj("Stick", "Stick"), new Vector3(0, 1, 0));
        Obj("Checker").AddComponent<RayCastingProblem>().eventPoint = paw.transform;
        Activate();
        Engine.Frame(0.02f);
        // Over the stick, the ray logs Come once.
        Assert.Equal(new[] { "Come" }, Engine.Log);
        // Untagged, the same box no longer counts as a stick. At y 2 no further entry is expected,
        // and raised to y 3 the ray logs Come 2.
        stick.tag = "Untagged";
        Engine.Frame(0.02f);
        paw.transform.position = new Vector3(0, 3, 0);
        Engine.Frame(0.02f);
        Assert.Equal(new[] { "Come", "Come 2" }, Engine.Log);
    }

    [Fact]
    public void SoundCodesPlayTheirClipsUnlessSoundsAreOff()
    {
        AudioScript audio = Obj("HudCamera").AddComponent<AudioScript>();
        // Each public AudioClip field gets its own one-second clip named after the field, so
        // Source can find the matching AudioSource by name.
        foreach (FieldInfo f in typeof(AudioScript).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            AudioClip clip = Clip(1);
            clip.name = f.Name;
            f.SetValue(audio, clip);
        }
        Activate();
        // Sound codes paired with the clip each one plays; -1 plays bgMusic.
        var codes = new (int, string)[] { (0, "CatSoundClip"), (1, "WoodCollisionClip"), (2, "eatingClip"), (3, "kickGroundClip"),
            (4, "lookAroundClip"), (-1, "bgMusic"), (5, "trotClip"), (6, "walkClip"), (7, "runClip"), (8, "singleWheenClip"),
            (9, "crashClip"), (11, "ElementGetClip"), (12, "breathingClip") };
        for (int i = 0; i < codes.Length; i++)
        {
            audio.playMusic(codes[i].Item1);
            Assert.True(Source(audio, codes[i].Item2).isPlaying, codes[i].Item2);
            // Sounds stack: each code adds one more playing source, so after pair i there are i +
            // 1.
            Assert.Equal(i + 1, Sources(audio).Count(s => s.isPlaying));
        }
        audio.playButtonClickSound();
        Assert.True(Source(audio, "buttonClick").isPlaying);
        audio.stopWalkingSound();
        // The thirteen code sounds plus the click make 14 playing. Stopping the walking sounds
        // ends trot, walk and run, leaving 11.
        Assert.Equal(11, Sources(audio).Count(s => s.isPlaying));
        Assert.DoesNotContain(Sources(audio), s => s.isPlaying && new[] { "trotClip", "walkClip", "runClip" }.Contains(s.clip.name));
        // After 1.1 seconds the one-second clips have ended, and only bgMusic is expected to still
        // be playing below.
        Engine.Run(1.1f);
        StaticVariables.soundsEnabled = false;
        // With sounds off, code 0 and the click start nothing.
        audio.playMusic(0);
        audio.playButtonClickSound();
        Assert.Equal(new[] { "bgMusic" }, Sources(audio).Where(s => s.isPlaying).Select(s => s.clip.name));
        // Code -2 is expected to stop every source, bgMusic included.
        audio.playMusic(-2);
        Assert.DoesNotContain(Sources(audio), s => s.isPlaying);
    }

    [Fact]
    public void ClosedOrFailedAdHidesLoading()
    {
        AdMobEventHandler ads = Obj("AdMob").AddComponent<AdMobEventHandler>();
        Activate();
        Engine.Frame(0.02f);
        // After this scene load the handler is expected to still exist; Unity's implicit bool on
        // an object turns false once it is destroyed.
        SceneManager.LoadScene("Main Menu");
        Engine.Frame(0.02f);
        Assert.True(ads);
        // The interstitial is created with the Android interstitial id.
        Assert.Equal(_VGAdsIdScript._AdmobAndroidIntersetialID, ads._AdmobInterstitialAd.AdUnitId);
        // ShowAdmob is expected to hide the object named Loading whether the network is reachable
        // or not.
        GameObject loading = new GameObject("Loading");
        ads.ShowAdmob();
        Assert.False(loading.activeSelf);
        Engine.Reachability = NetworkReachability.NotReachable;
        // A fresh Loading object is needed, since the first one is already hidden.
        loading = new GameObject("Loading");
        ads.ShowAdmob();
        Assert.False(loading.activeSelf);
    }

    [Fact]
    public void CameraEffectsPassEachFrameThroughTheirMaterial()
    {
        GameObject cam = Obj("Main Camera");
        // One shader is shared by all six effects and checked by reference below.
        Shader shader = new Shader();
        Texture ramp = new Texture();
        ColorCorrectionEffect color = cam.AddComponent<ColorCorrectionEffect>();
        color.textureRamp = ramp;
        EdgeDetectEffect edge = cam.AddComponent<EdgeDetectEffect>();
        edge.threshold = 0.5f;
        GrayscaleEffect gray = cam.AddComponent<GrayscaleEffect>();
        gray.textureRamp = ramp;
        gray.rampOffset = 0.3f;
        SepiaToneEffect sepia = cam.AddComponent<SepiaToneEffect>();
        TwirlEffect twirl = cam.AddComponent<TwirlEffect>();
        VortexEffect vortex = cam.AddComponent<VortexEffect>();
        twirl.angle = 90;
        ImageEffectBase[] effects = { color, edge, gray, sepia, twirl, vortex };
        foreach (ImageEffectBase e in effects) e.shader = shader;
        Activate();
        Engine.Frame(0.02f);
        // Each frame the effect is expected to bind a new RenderTexture as _MainTex, so
        // consecutive frames give different textures.
        Texture frame = MaterialOf(sepia).GetTexture("_MainTex");
        Engine.Frame(0.02f);
        Assert.NotSame(frame, MaterialOf(sepia).GetTexture("_MainTex"));
        Assert.All(effects, e => Assert.IsType<RenderTexture>(MaterialOf(e).GetTexture("_MainTex")));
        Assert.All(effects, e => Assert.Same(shader, MaterialOf(e).shader));
        Assert.Same(ramp, MaterialOf(color).GetTexture("_RampTex"));
        // A threshold of 0.5 is expected to reach the material as 0.25.
        Assert.Equal(0.25f, MaterialOf(edge).GetFloat("_Treshold"));
        Assert.Same(ramp, MaterialOf(gray).GetTexture("_RampTex"));
        Assert.Equal(0.3f, MaterialOf(gray).GetFloat("_RampOffset"));
        // The twirl angle is set in degrees and reaches the material in radians.
        Assert.Equal(90 * Mathf.Deg2Rad, MaterialOf(twirl).GetFloat("_Angle"), 0.0001);
        // The twirl radius of 0.3, and the vortex radius of 0.4 with centre x 0.5, come from the
        // effects' own settings, since none are set here.
        Assert.Equal(0.3f, MaterialOf(twirl).GetVector("_CenterRadius").z);
        Assert.Equal(0.4f, MaterialOf(vortex).GetVector("_CenterRadius").z);
        Assert.Equal(0.5f, MaterialOf(vortex).GetVector("_CenterRadius").x);
        Material used = MaterialOf(sepia);
        // Disabling the effect is expected to destroy its material, which then tests false.
        sepia.enabled = false;
        Assert.False(used);
        NoErrors();
    }

    [Fact]
    public void EffectWithoutShaderTurnsItselfOff()
    {
        // With no shader assigned, the effect disables itself on its first frame and creates no
        // material.
        GrayscaleEffect gray = Obj("Main Camera").AddComponent<GrayscaleEffect>();
        Activate();
        Engine.Frame(0.02f);
        Assert.False(gray.enabled);
        Assert.Null(MaterialOf(gray));
        NoErrors();
    }

    [Fact]
    public void HoldingFSavesAScreenshot()
    {
        // The screenshot is written to the working directory, so the test runs in a fresh
        // temporary directory and restores the old one in finally.
        string old = Directory.GetCurrentDirectory(), dir = Directory.CreateTempSubdirectory().FullName;
        Directory.SetCurrentDirectory(dir);
        try
        {
            Engine.ScreenWidth = 16;
            Engine.ScreenHeight = 9;
            Obj("Main Camera").AddComponent<ScreenShotsScript>();
            Activate();
            Engine.Frame(0.02f);
            Assert.False(File.Exists(Path.Combine(dir, "Screenshot.png")));
            // Nothing is saved until F is held.
            Engine.HoldKey("f", true);
            Engine.Frame(0.02f);
            byte[] png = File.ReadAllBytes(Path.Combine(dir, "Screenshot.png"));
            // In a PNG, bytes 16 to 19 hold the big-endian image width, after the signature and
            // the IHDR chunk header. Byte 19 is its low byte, expected to be 64 with a
            // 16-pixel-wide screen.
            Assert.Equal(64, png[19]);
        }
        finally
        {
            Directory.SetCurrentDirectory(old);
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void MinimapArrowFollowsHeadingAndRadiusIsHalfTheShorterSide()
    {
        GameObject canvas = Obj("MapCanvas");
        MapCanvasController map = canvas.AddComponent<MapCanvasController>();
        GameObject arrow = Obj("Arrow", canvas);
        arrow.AddComponent<RectTransform>();
        arrow.AddComponent<Image>();
        map.mapArrow = arrow.AddComponent<MapArrow>();
        GameObject inner = Obj("InnerMap", canvas);
        RectTransform rect = inner.AddComponent<RectTransform>();
        InnerMap innerMap = inner.AddComponent<InnerMap>();
        GameObject cat = Obj("Cat");
        Activate();
        Engine.Frame(0.02f);
        // The player is assigned after the first frame, and the arrow follows it from the next
        // frame on.
        map.playerTransform = cat.transform;
        cat.transform.eulerAngles = new Vector3(0, 90, 0);
        Engine.Frame(0.02f);
        // The arrow's z angle is 360 minus the yaw: 90 gives 270, and 30 gives 330.
        Assert.Equal(270, arrow.transform.eulerAngles.z, 0.01);
        cat.transform.eulerAngles = new Vector3(0, 30, 0);
        Engine.Frame(0.02f);
        Assert.Equal(330, arrow.transform.eulerAngles.z, 0.01);
        rect.sizeDelta = new Vector2(200, 100);
        // The radius is half the shorter side: 200 by 100 gives 50, and 80 by 300 gives 40.
        Assert.Equal(50, innerMap.getMapRadius());
        rect.sizeDelta = new Vector2(80, 300);
        Assert.Equal(40, innerMap.getMapRadius());
        NoErrors();
    }

    [Fact]
    public void LightFadesFromFourToZero()
    {
        // Three seconds pass before the fader exists, so the fade is expected to be timed from its
        // own start, not from time zero.
        Engine.Run(3);
        Light torch = Obj("Torch").AddComponent<Light>();
        FadeLight fade = Obj("Fader").AddComponent<FadeLight>();
        fade.lightToDim = torch;
        fade.maxTime = 10;
        Activate();
        Engine.Frame(0.02f);
        Assert.Equal(4, torch.intensity, 0.01);
        // 0.02 + 4.98 = 5 seconds, half of maxTime 10, brings the intensity from 4 to 2. Eleven
        // seconds, past maxTime, gives 0.
        Engine.Run(4.98f);
        Assert.Equal(2, torch.intensity, 0.01);
        Engine.Run(6);
        Assert.Equal(0, torch.intensity);
    }
}
