// The host's side of the Unity stand-in: what Unity's player does and what its devices report.
// A host (the example or a test) builds objects, sets the inputs here and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FixedStep = 0.02f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> keys = new HashSet<string>();
        internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static bool inFrame;
        internal static long invokeOrder;
        static double fixedTime;
        static long frameCount;

        internal class PendingInvoke { public MonoBehaviour target; public string method; public double due; public long order; }

        /// <summary>Everything written to the log, in order.</summary>
        public static readonly List<string> Log = new List<string>();
        public static RuntimePlatform Platform = RuntimePlatform.Android;
        public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int ScreenWidth = 1280, ScreenHeight = 720;
        internal static string pendingScene;
        internal static string activeScene = "";

        public static void SetAxis(string axis, float value) { axes[axis] = value; }
        public static void HoldKey(string key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }

        /// <summary>Destroys every object and clears the scene, PlayerPrefs, time, inputs and the log.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToList()) go.DestroyNow();
            roots.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); touching.Clear();
            axes.Clear(); keys.Clear(); prefs.Clear(); Log.Clear();
            Time.time = Time.deltaTime = 0; Time.timeScale = 1; fixedTime = 0;
            AudioListener.volume = 1;
            Platform = RuntimePlatform.Android;
            Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            ScreenWidth = 1280; ScreenHeight = 720;
            pendingScene = null; activeScene = ""; inFrame = false;
            SceneManager.ClearLoaded();
        }

        /// <summary>Runs frames of 0.02 s until the given time has passed.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds / FixedStep); i < n; i++) Frame(FixedStep);
        }

        public static void Frame(float deltaTime)
        {
            inFrame = true;
            try
            {
                float scaled = deltaTime * Time.timeScale;
                Time.deltaTime = scaled;
                Time.time += scaled;
                // Scripts switched on by a Start are started in the same pass, as Unity does.
                for (List<MonoBehaviour> fresh; (fresh = Live().Where(m => !m.started).ToList()).Count > 0; )
                    foreach (MonoBehaviour mb in fresh)
                        if (mb.live) { mb.started = true; SendMessageTo(mb, "Start"); }
                Time.deltaTime = FixedStep;
                while (fixedTime + FixedStep <= Time.time + 1e-4)
                {
                    fixedTime += FixedStep;
                    // Time.time keeps the frame's time during FixedUpdate here, while Unity
                    // reports the fixed step's time there.
                    Broadcast("FixedUpdate");
                }
                Time.deltaTime = scaled;
                // No LateUpdate follows Update here, unlike Unity.
                Broadcast("Update");
                foreach (NavMeshAgent agent in Components<NavMeshAgent>())
                    if (agent.enabled && agent.gameObject.activeInHierarchy) agent.Move(scaled);
                // Contacts are checked once per frame, after Update, while Unity steps physics and
                // sends its trigger and collision messages within each fixed step, before Update.
                Physics.Check(touching);
                foreach (PendingInvoke inv in invokes.Where(i => i.due <= Time.time + 1e-6).OrderBy(i => i.due).ThenBy(i => i.order).ToList())
                {
                    invokes.Remove(inv);
                    if (inv.target) SendMessageTo(inv.target, inv.method);
                }
                foreach (Coroutine c in coroutines.ToList())
                    if (c.resumeFrame <= frameCount && c.resumeAt <= Time.time + 1e-6) Step(c);
                frameCount++;
                foreach (AudioSource a in Components<AudioSource>()) a.Advance(deltaTime);
                foreach (Camera cam in Components<Camera>())
                    if (cam.isActiveAndEnabled)
                        foreach (MonoBehaviour mb in cam.gameObject.components.OfType<MonoBehaviour>().ToList())
                            if (mb.live) SendMessageTo(mb, "OnRenderImage", new RenderTexture(ScreenWidth, ScreenHeight, 24), new RenderTexture(ScreenWidth, ScreenHeight, 24));
                foreach (Object o in destroyQueue.ToList()) o.DestroyNow();
                destroyQueue.Clear();
            }
            finally { inFrame = false; }
            if (pendingScene != null) LoadPendingScene();
        }

        internal static IEnumerable<GameObject> AllObjects() { return roots.ToList().SelectMany(r => r.Tree()); }
        internal static IEnumerable<T> Components<T>() where T : Component
        {
            return AllObjects().SelectMany(g => g.components.OfType<T>()).ToList();
        }
        static IEnumerable<MonoBehaviour> Live() { return Components<MonoBehaviour>().Where(m => m.live); }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in Live().ToList())
                if (mb.live && mb.started && !mb.destroyed) SendMessageTo(mb, message);
        }

        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            return messages[(type, name)] = found;
        }

        /// <summary>Calls a message on one script, as Unity does: by name, with an exception logged.</summary>
        internal static void SendMessageTo(Component target, string message, params object[] args)
        {
            MethodInfo m = FindMessage(target.GetType(), message);
            if (m == null || target.destroyed) return;
            try
            {
                object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
                if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (TargetParameterCountException e) { Debug.LogException(e); }
        }

        internal static void SendToObject(GameObject go, string message, object arg)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                if (mb.live) SendMessageTo(mb, message, arg);
        }

        internal static void Step(Coroutine c)
        {
            if (!c.owner || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); return; }
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { coroutines.Remove(c); return; }
            c.resumeFrame = frameCount + 1;
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in roots.ToList()) if (!go.keptOnLoad) go.DestroyNow();
            invokes.RemoveAll(i => !i.target);
            coroutines.RemoveAll(c => !c.owner);
            touching.Clear();
            activeScene = name;
            SceneManager.RaiseLoaded(new Scene { name = name });
        }

        internal static void Write(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }
    }
}
