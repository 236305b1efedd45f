// Stand-in for the Unity engine (UnityEngine): Time, Application, Screen, PlayerPrefs, Resources and Debug.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double exactTime;
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        public static float time
        {
            get { return (float)exactTime; }
        }

        internal static void Advance(float seconds)
        {
            deltaTime = seconds * timeScale;
            exactTime += deltaTime;
            // Real time here moves only by the unscaled seconds given to each frame, not by the
            // wall clock as in Unity.
            realtimeSinceStartup += seconds;
            frameCount++;
        }

        internal static void Reset()
        {
            exactTime = 0;
            timeScale = 1f;
            deltaTime = realtimeSinceStartup = 0f;
            frameCount = 0;
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor,
        OSXPlayer,
        WindowsPlayer,
        WindowsEditor,
        IPhonePlayer,
        Android,
        LinuxPlayer,
        LinuxEditor,
        WebGLPlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int loadedLevel { get; internal set; }

        /// <summary>The level is loaded at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is whatever the host sets, 1280 by 720 at start, not the real display as in
        /// Unity.
        /// </summary>
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        /// <summary>
        /// Nothing is written to storage here, so values last only while the process runs, unlike
        /// Unity, which saves them to disk.
        /// </summary>
        public static void Save()
        {
        }
    }

    public static class Resources
    {
        /// <summary>A blank placeholder of the asked type carrying the name.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            var o = systemTypeInstance == typeof(GameObject) ? new GameObject(path) { prefab = true } : (Object)Activator.CreateInstance(systemTypeInstance, true);
            o.name = path;
            return o;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Output(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Host.Output("error: " + message);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0f)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0f)
        {
        }
    }
}
