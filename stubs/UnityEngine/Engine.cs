// Stand-in for the Unity engine: logging, text assets, the screen, the frame time and the
// player's preferences, which are kept in memory for the process.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }

        public byte[] bytes
        {
            get { return Encoding.UTF8.GetBytes(text); }
        }
    }

    /// <summary>
    /// The stand-in window's size, set by whoever plays the engine's part.
    /// </summary>
    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
    }

    public static class Time
    {
        /// <summary>
        /// The step of the frame being played, set by whoever plays the frames.
        /// </summary>
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> s_ints = new Dictionary<string, int>();

        public static bool HasKey(string key)
        {
            return s_ints.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            return s_ints.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            s_ints[key] = value;
        }

        public static void Save()
        {
        }
    }
}
