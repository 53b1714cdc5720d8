// Stands in for UnityEngine.PlayerPrefs: kept in <persistentDataPath>/prefs.json, written on every Set.
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static JObject prefs;
        static string file;
        static PlayerPrefs() { StandIn.World.Resetting += () => prefs = null; }

        // Loaded on first use, and again when the data path changes (a new world or test).
        static JObject Prefs
        {
            get
            {
                string f = Path.Combine(Application.persistentDataPath, "prefs.json");
                if (f != file || prefs == null)
                {
                    file = f;
                    prefs = File.Exists(f) ? JsonConvert.DeserializeObject<JObject>(File.ReadAllText(f), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }) : new JObject();
                }
                return prefs;
            }
        }

        static void Set(string key, JToken value)
        {
            Prefs[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The whole file is rewritten on each Set, where Unity keeps changes in memory until
            // PlayerPrefs.Save is called or the application quits.
            File.WriteAllText(file, prefs.ToString());
        }

        static T Get<T>(string key, JTokenType type, T defaultValue) => Prefs[key]?.Type == type ? Prefs[key].ToObject<T>() : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key, int defaultValue = 0) => Get(key, JTokenType.Integer, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, JTokenType.Float, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, JTokenType.String, defaultValue);
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
    }
}
