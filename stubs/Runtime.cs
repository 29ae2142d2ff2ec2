// Stand-in of the Unity engine (not Unity's code): Time, Application, Screen, PlayerPrefs kept in
// a file, scene loading, Random, Debug and Mathf.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float timeScale = 1f;

        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = unscaledTime = 0;
            timeScale = 1f;
        }
        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// In this stub the sizes are fixed and can be assigned; in Unity Screen.width and height
        /// are read-only and report the actual window or display.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static int loadedLevel;

        /// <summary>
        /// This stub only logs the address, whereas Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void LoadLevel(string sceneName) { Host.pendingScene = Host.SceneIndex(sceneName); }
        public static void LoadLevel(int index) { Host.pendingScene = index; }
    }

    public static class PlayerPrefs
    {
        /// <summary>The file the prefs are kept in; the host may point it elsewhere.</summary>
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static IEnumerable<KeyValuePair<string, int>> All { get { return values.OrderBy(v => v.Key); } }
        public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }

        public static void Save()
        {
            File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
        }
        internal static void Load()
        {
            values = new Dictionary<string, int>();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.LastIndexOf('=');
                if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
            }
        }
    }

    public class AsyncOperation
    {
        static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        internal int scene;
        public bool allowSceneActivation = true;
        public float progress;
        public bool isDone;

        internal AsyncOperation(int scene) { this.scene = scene; pending.Add(this); }

        internal static void Hold()
        {
            foreach (AsyncOperation op in pending.ToArray())
            {
                if (!op.allowSceneActivation) op.progress = 0.9f;
                else if (Host.pendingScene < 0) Host.pendingScene = op.scene;
            }
        }
        internal static List<AsyncOperation> Take()
        {
            var taken = new List<AsyncOperation>(pending);
            pending.Clear();
            return taken;
        }
        internal void Finish() { progress = 1f; isDone = true; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
        public static int RandomRange(int min, int max) { return Range(min, max); }
        public static float RandomRange(float min, float max) { return Range(min, max); }
    }

    public static class Debug
    {
        public static bool quiet;
        public static void Log(object message) { if (!quiet) Console.WriteLine(message); }
    }

    public static class Mathf
    {
        /// <summary>
        /// Unity also clamps the result into 0..length; this version returns the raw remainder.
        /// </summary>
        public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) { return new AsyncOperation(Host.SceneIndex(sceneName)); }
        public static AsyncOperation LoadSceneAsync(int index) { return new AsyncOperation(index); }
    }
}
