// Stand-in for Unity's static services (Time, Input, Application, Screen, PlayerPrefs, Debug,
// SystemInfo, scenes) and the inspector attributes the scripts carry. Values come from Engine.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor = 7, Android = 11, IPhonePlayer = 8 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Input
    {
        /// <summary>
        /// An axis that was never set gives 0 here, unlike Unity, which throws for an axis not
        /// defined in its input settings. A set value comes back at once, with no smoothing.
        /// </summary>
        public static float GetAxis(string axisName) { return Engine.axes.TryGetValue(axisName, out float v) ? v : 0f; }
        public static bool GetKey(string name) { return Engine.keys.Contains(name); }
    }

    public static class Screen
    {
        public static int width { get { return Engine.ScreenWidth; } }
        public static int height { get { return Engine.ScreenHeight; } }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects { get { return true; } }
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return Engine.Platform; } }
        public static NetworkReachability internetReachability { get { return Engine.Reachability; } }
        public static string loadedLevelName { get { return Engine.activeScene; } }
        /// <summary>
        /// This only logs, while Unity hands the URL to the system.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        // Nothing is rendered, so the picture is blank: a black PNG of superSize times the screen.
        public static void CaptureScreenshot(string filename, int superSize)
        {
            int w = Screen.width * Math.Max(superSize, 1), h = Screen.height * Math.Max(superSize, 1);
            using var data = new MemoryStream();
            using (var z = new ZLibStream(data, CompressionLevel.Fastest, true))
            {
                byte[] row = new byte[1 + w * 3];
                for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
            }
            using var png = File.Create(filename);
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new MemoryStream();
            foreach (int v in new[] { w, h }) header.Write(BigEndian((uint)v));
            header.Write(new byte[] { 8, 2, 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            Chunk(png, "IDAT", data.ToArray());
            Chunk(png, "IEND", new byte[0]);
        }

        static byte[] BigEndian(uint v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

        static void Chunk(Stream s, string type, byte[] body)
        {
            byte[] kind = System.Text.Encoding.ASCII.GetBytes(type);
            s.Write(BigEndian((uint)body.Length));
            s.Write(kind);
            s.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (byte[] part in new[] { kind, body })
                foreach (byte b in part)
                {
                    crc ^= b;
                    for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            s.Write(BigEndian(~crc));
        }
    }

    /// <summary>
    /// Values live only in memory for the process, unlike Unity, which stores them on the device.
    /// </summary>
    public static class PlayerPrefs
    {
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Engine.prefs.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Engine.prefs[key] = value; }
        public static bool HasKey(string key) { return Engine.prefs.ContainsKey(key); }
        public static void DeleteAll() { Engine.prefs.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Write(message?.ToString() ?? "Null"); }
        public static void LogError(object message) { Engine.Write("Error: " + message); }
        public static void LogException(Exception exception) { Engine.Write("Exception: " + exception); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
    }
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public sealed class ExecuteInEditMode : Attribute { }
    public sealed class HideInInspector : Attribute { }
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        /// <summary>
        /// Any name is accepted here and loads at the end of the current or next Engine.Frame,
        /// while Unity reports an error for a scene missing from the build settings.
        /// </summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
        internal static void RaiseLoaded(Scene scene) { sceneLoaded?.Invoke(scene, LoadSceneMode.Single); }
        internal static void ClearLoaded() { sceneLoaded = null; }
    }
}
