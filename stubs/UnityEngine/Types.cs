// Stand-in for Unity: value types, statics and components that only hold state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 right => new Vector3(1, 0, 0);
        public float sqrMagnitude => x * x + y * y + z * z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    /// <summary>Holds the Euler angles only, each kept within 0 to 360 degrees.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        static float Wrap(float angle) => ((angle % 360) + 360) % 360;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
        public static float PingPong(float t, float length)
        {
            var phase = t % (length * 2);
            return length - Math.Abs(phase - length);
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        /// <summary>An int from minInclusive up to maxExclusive.</summary>
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { C, F6, F7 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum TouchScreenKeyboardType { Default, NumberPad }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>The Assets folder; the setting UNITY_DATAPATH, else Assets in the current directory.</summary>
        public static string dataPath = Environment.GetEnvironmentVariable("UNITY_DATAPATH") ?? Path.GetFullPath("Assets");
        public static string productName => System.Diagnostics.Process.GetCurrentProcess().ProcessName;
        public static int targetFrameRate { get; set; } = -1;
        public static bool isQuitting { get; set; }
        public static void Quit() { Debug.Log("Application.Quit"); isQuitting = true; }
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
    }

    public static class SystemInfo
    {
        public static string deviceModel => Environment.MachineName;
        public static string deviceUniqueIdentifier
        {
            get
            {
                var id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
                return Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(id))).ToLowerInvariant();
            }
        }
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
    }

    /// <summary>Kept in a JSON file (the setting UNITY_PLAYERPREFS, else playerprefs.json in the current directory), so they last between runs.</summary>
    public static class PlayerPrefs
    {
        public static string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.GetFullPath("playerprefs.json");

        static Dictionary<string, string> Read() => File.Exists(path)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Read().ContainsKey(key);
        public static string GetString(string key) => Read().TryGetValue(key, out var value) ? value : "";
        public static void SetString(string key, string value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllText(path, JsonSerializer.Serialize(prefs));
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) => string.IsNullOrEmpty(json) ? default : JsonSerializer.Deserialize<T>(json, options);
    }

    public class Sprite : Object { }
    public class TextAsset : Object { }
    public class Collider2D : Behaviour { }
    public class Camera : Behaviour { }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public string playing;
        public void SetBool(string name, bool value) => bools[name] = value;
        public void Play(string stateName) => playing = stateName;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
