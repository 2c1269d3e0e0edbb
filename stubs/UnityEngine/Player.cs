// Stand-in for the game engine's player services: platform and level, screen, time, log, saved
// preferences (kept in memory) and the loading of assets from the Resources folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsPlayer,
        OSXPlayer,
        LinuxPlayer,
        IPhonePlayer,
        Android,
    }

    public static class Application
    {
        /// <summary>Set by the host: a desktop player at first.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;

        /// <summary>Set by the host.</summary>
        public static string loadedLevelName { get; set; } = string.Empty;
    }

    public static class Screen
    {
        /// <summary>Set by the host: 1920 × 1080 at first.</summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out var value) && value is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue) => prefs.TryGetValue(key, out var value) && value is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
    }

    public static class Resources
    {
        private static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// The asset at PATH under the Resources folder beside the program, by its file's ending:
        /// .prefab a GameObject, .png a Texture2D, .wav an AudioClip, .guiskin a GUISkin; null
        /// where there is none.
        /// </summary>
        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out var asset))
            {
                return asset;
            }
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            var name = Path.GetFileName(path);
            switch (Path.GetExtension(file))
            {
                case ".prefab": asset = new GameObject(name, false); break;
                case ".png": asset = new Texture2D { name = name }; break;
                case ".wav": asset = new AudioClip { name = name }; break;
                case ".guiskin": asset = new GUISkin { name = name }; break;
                default: return null;
            }
            loaded[path] = asset;
            return asset;
        }

        /// <summary>Forgets the loaded assets, so the next Load reads them again.</summary>
        public static void UnloadUnusedAssets()
        {
            loaded.Clear();
        }
    }
}
