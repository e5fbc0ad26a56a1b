// Stand-in for the Unity engine (not Unity itself): values, time, input, saved data, application,
// logging and the plain components (animator, audio, particles, sprite), only as the scripts use them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public enum KeyCode { Escape, G, R }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
    }

    /// <summary>Kept, not applied: the stand-in's boxes are axis-aligned.</summary>
    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key.ToString());
        public static bool GetButtonDown(string buttonName) => Engine.down.Contains(buttonName);
        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out var v) ? v : 0;
    }

    /// <summary>Kept in memory for the process; a value read as the other type is missing, as in Unity.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
        public static void Save() { }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) => Engine.LoadAtEnd(index);
        public static void LoadLevel(string name) => Engine.LoadAtEnd(Engine.SceneIndex(name));
        public static void Quit() => Engine.HasQuit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    /// <summary>Keeps the state played and the bools set; nothing is animated.</summary>
    public sealed class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public string state;
        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;

        internal override Component CopyTo(GameObject go)
        {
            var copy = (Animator)base.CopyTo(go);
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }

    public sealed class AudioSource : Component
    {
        public bool mute;
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public sealed class SpriteRenderer : Component { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadAtEnd(sceneBuildIndex);
    }
}

namespace UnityEngine.UI
{
    public sealed class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Stand-in for the Unity Ads service: no ad network is reached.</summary>
    public static class Advertisement
    {
        internal static string gameId;
        public static bool isSupported => true;
        public static void Initialize(string gameId, bool testMode) => Advertisement.gameId = gameId;
        public static bool IsReady() => gameId != null;
        public static void Show() => Console.WriteLine("Advertisement.Show: stand-in, no ad shown (game id " + gameId + ")");
    }
}
