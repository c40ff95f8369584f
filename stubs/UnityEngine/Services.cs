// Stand-in for the Unity engine's static services (UnityEngine): time, input, logging, the
// application, stored preferences and the inspector attributes. Not Unity's code; what Unity
// shows on a device is printed here as a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        internal static double elapsed;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return EngineHost.heldKeys.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return EngineHost.heldKeys.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("[log] " + message);
        }

        internal static void LogException(Exception e)
        {
            Console.WriteLine("[error] " + e.GetType().Name + ": " + e.Message + " at " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name);
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        IPhonePlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static int loadedLevel { get; internal set; }

        /// <summary>The load happens at the end of the frame, as in Unity.</summary>
        public static void LoadLevel(int index)
        {
            EngineHost.pendingLevel = index;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("[url] " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("[quit]");
            EngineHost.quit = true;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    /// <summary>Kept in a file, as Unity keeps them on the device: the UNITY_PLAYERPREFS setting
    /// names it, else unity3d/playerprefs under the user's application data.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "playerprefs");
        static readonly Dictionary<string, int> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class WWW
    {
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }

    /// <summary>Named by the game's alias only.</summary>
    public static class Random
    {
    }

    public sealed class SerializeField : Attribute
    {
    }

    public sealed class HideInInspector : Attribute
    {
    }

    public sealed class Header : Attribute
    {
        public Header(string header)
        {
        }
    }
}
