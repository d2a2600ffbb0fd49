// A plain stand-in for Unity's runtime services: Time, Resources, PlayerPrefs, Input, Debug and
// Application. Not the engine: the host sets what the scripts read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Host.deltaTime;
        public static float time => (float)Host.time;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path) => prefabs.TryGetValue(path, out var prefab) ? prefab : null;
    }

    // Kept in memory; when PLAYERPREFS names a file, loaded from it and written back on each SetInt.
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values;

        private static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS");

        internal static void Reset() => values = null;

        private static Dictionary<string, int> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, int>();
            if (!string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
            {
                foreach (var line in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
                {
                    var parts = line.Split('=', 2);
                    values[parts[0].Trim()] = int.Parse(parts[1].Trim());
                }
            }
            return values;
        }

        public static int GetInt(string key) => Values().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            if (!string.IsNullOrEmpty(FilePath))
            {
                File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "=" + kv.Value));
            }
        }
    }

    public enum KeyCode
    {
        Escape,
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        IPhonePlayer,
        LinuxPlayer,
    }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer in this stub, whatever machine runs it; Unity reports the platform it
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// Only sets a flag for the host to read, whereas Unity's Quit closes the running player.
        /// </summary>
        public static void Quit() => Host.QuitCalled = true;
    }
}
