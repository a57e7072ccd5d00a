// Stand-in for Unity's sound, animation and rendering parts. Audio only keeps time, animation only
// keeps parameters and states, and nothing is drawn: materials keep what is set on them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake = true;
        public float volume = 1f;
        bool playing;
        float playedFor;

        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; playedFor = 0; }
        public void Stop() { playing = false; }

        // Called by the engine each frame with the real time that passed.
        internal void Advance(float seconds)
        {
            if (!playing) return;
            playedFor += seconds;
            if (!loop && (clip == null || playedFor >= clip.length)) playing = false;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>The state given to the last Play.</summary>
        internal string state;
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public void Play(string stateName) { state = stateName; }
        public void StopPlayback() { }
    }

    public class AnimationState
    {
        public float speed = 1f;
        internal bool playing;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary>
        /// For a name with no state, this indexer makes and stores a new one, and Play below does
        /// the same and returns true. Unity's indexer gives null, and its Play returns false, when
        /// no clip has that name.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
                return s;
            }
        }
        public bool Play(string animation) { this[animation].playing = true; return true; }
        public bool IsPlaying(string name) { return states.TryGetValue(name, out AnimationState s) && s.playing; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// This is always true in this stub, while Unity's value depends on whether the current
        /// graphics hardware can run the shader.
        /// </summary>
        public bool isSupported { get { return true; } }
    }

    public class Texture : Object { }

    public class RenderTexture : Texture
    {
        public int width, height;
        internal Texture content;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
        public void SetFloat(string name, float value) { properties[name] = value; }
        public float GetFloat(string name) { return properties.TryGetValue(name, out object v) ? (float)v : 0f; }
        public void SetTexture(string name, Texture value) { properties[name] = value; }
        public Texture GetTexture(string name) { return properties.TryGetValue(name, out object v) ? v as Texture : null; }
        public void SetVector(string name, Vector4 value) { properties[name] = value; }
        public Vector4 GetVector(string name) { return properties.TryGetValue(name, out object v) ? (Vector4)v : default; }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public static class Graphics
    {
        // No shading: the source becomes the material's _MainTex, as Unity's Blit does, and the
        // destination holds the source.
        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
            mat.SetTexture("_MainTex", source);
            if (dest != null) dest.content = source;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public Color color = Color.white;
    }

    public class Camera : Behaviour { }
    public class Sprite : Object { }
    public class GUITexture : Behaviour { }
}
