// Stand-in for the Unity engine (not the real one): time, input, sound volume, application, scenes,
// saved preferences and the console, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1;

        public static float deltaTime
        {
            // A fixed 0.02 s per frame times the scale, where Unity measures the real frame time.
            get { return Engine.frame * scale; }
        }

        public static float timeScale
        {
            get { return scale; }
            set { scale = Engine.Changed(scale, value, "time scale "); }
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    public static class AudioListener
    {
        static float level = 1;

        public static float volume
        {
            get { return level; }
            set { level = Engine.Changed(level, value, "volume "); }
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }

        public static void LoadLevel(int index)
        {
            Engine.pendingScene = index;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Kept in memory and in a plain file in the working folder, one "key, type, value" line each,
    /// read when first used and written by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, object> prefs;

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = !File.Exists(file) ? new Dictionary<string, object>() : File.ReadAllLines(file)
                        .Select(line => line.Split('\t'))
                        .ToDictionary(p => p[0], p => p[1] == "int" ? (object)int.Parse(p[2]) : p[2]);
                }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Prefs.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
        }

        public static string GetString(string key)
        {
            return Prefs.TryGetValue(key, out object value) && value is string s ? s : "";
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            // An unknown name gives index -1 and the later Engine.Load throws, where Unity logs an
            // error and loads nothing.
            Engine.pendingScene = Engine.SceneIndex(sceneName);
        }
    }
}
