// Stands in for UnityEngine's Application, Screen, Debug, Random, Resources, the Inspector attributes, AudioSource, AudioClip and Sprite.
using System;
using System.IO;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public static class Application
    {
        static string data, ver;

        // Read from the environment on each World.Reset (UNITY_DATA_PATH, UNITY_APP_VERSION).
        internal static void Load()
        {
            data = Environment.GetEnvironmentVariable("UNITY_DATA_PATH") is string d && d != "" ? d
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CasinoPlayer");
            ver = Environment.GetEnvironmentVariable("UNITY_APP_VERSION") is string v && v != "" ? v : "1.0";
        }

        public static string persistentDataPath
        {
            get { if (data == null) Load(); Directory.CreateDirectory(data); return data; }
        }
        public static string version { get { if (ver == null) Load(); return ver; } }
        public static int targetFrameRate { get; set; } = -1;
        public static void Quit() => World.Quit();
        /// <summary>
        /// Only prints the URL, unlike Unity, which opens it in the system's handler.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3 }

    public static class Screen
    {
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static ScreenOrientation orientation { get; set; }
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message?.ToString() ?? "Null");
        /// <summary>
        /// Writes to standard output just like Log, unlike Unity, which records it as an error.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine(message?.ToString() ?? "Null");
    }

    public static class Random
    {
        static readonly System.Random r = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : r.Next(minInclusive, maxExclusive);
    }

    // Assets are blank placeholders: Resources/<path>.* must exist next to the program.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            var n = Path.GetFileName(path);
            return Directory.Exists(dir) && Directory.EnumerateFiles(dir).Any(f => Path.GetFileNameWithoutExtension(f) == n)
                ? (T)SceneLoader.Asset(typeof(T), path) : null;
        }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    public sealed class Sprite : Object { internal Sprite() { } }
    public sealed class AudioClip : Object { internal AudioClip() { } }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1;
        [NonSerialized] internal bool playing;
        /// <summary>
        /// Play and Stop only set a flag and no sound is produced, unlike Unity.
        /// </summary>
        public void Play() => playing = true;
        public void Stop() => playing = false;
    }
}
