// Stand-in of Unity's time, sound, saved settings and application calls (UnityEngine), written for Run Deer Run: not Unity itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float timeSinceLevelLoad => (float)Engine.clock;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Show(message.ToString());
        public static void LogError(object message) => Engine.Show(message.ToString());
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Unlike Unity, where Quit closes a built player, this stub only shows "quit" and raises
        /// quitting.
        /// </summary>
        public static void Quit()
        {
            Engine.Show("quit");
            quitting?.Invoke();
        }

        public static void OpenURL(string url) => Engine.Show("open " + url);
    }

    public class AudioSource : Component
    {
        public void Play() => Engine.Show(name + " plays");
    }

    public static class AudioListener
    {
        static float level = 1;

        public static float volume
        {
            get => level;
            set { if (level != value) Engine.Show("volume " + value); level = value; }
        }
    }

    public class Animator : Component
    {
        string state;

        public void Play(string stateName)
        {
            if (state != stateName) Engine.Show(name + " animates " + stateName);
            state = stateName;
        }
    }

    // Kept in PlayerPrefs.txt in the working folder, a line "key value" each.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out int v) ? v : defaultValue;

        /// <summary>
        /// Every SetInt rewrites the file at once here, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + " " + p.Value));
    }
}
