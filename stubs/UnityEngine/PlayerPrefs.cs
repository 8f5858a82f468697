// Stand-in for UnityEngine.PlayerPrefs: the player's saved values, kept in a file that is written
// on every change. The file is PlayerPrefs.json in the working folder, or the path the
// PLAYERPREFS variable gives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        /// <summary>Where the values are kept; set by a test to keep its own.</summary>
        public static string FilePath = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.json";

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string s) && int.TryParse(s, out int v) ? v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string s) ? s : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteAll()
        {
            Values.Clear();
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
    }
}
