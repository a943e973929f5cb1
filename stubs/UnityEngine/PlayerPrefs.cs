// Stand-in for Unity's PlayerPrefs (not the engine): kept in PlayerPrefs.json under Application.dataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        private static string loadedFrom;

        private static string FilePath => Path.Combine(Application.dataPath, "PlayerPrefs.json");

        private static Dictionary<string, object> Prefs
        {
            get
            {
                // The data is reread whenever Application.dataPath changes, and values held for
                // the old path are dropped.
                if (loadedFrom != Application.dataPath)
                {
                    loadedFrom = Application.dataPath;
                    prefs.Clear();
                    if (File.Exists(FilePath))
                    {
                        foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)))
                        {
                            prefs[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32() : pair.Value.GetString();
                        }
                    }
                }
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Prefs.TryGetValue(key, out var value) && value is int i ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Prefs.TryGetValue(key, out var value) && value is string s ? s : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        /// <summary>
        /// Each set rewrites the whole file at once, unlike Unity, which writes to disk on Save or
        /// on quit.
        /// </summary>
        private static void Set(string key, object value)
        {
            Prefs[key] = value;
            Directory.CreateDirectory(Application.dataPath);
            var options = new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs, options));
        }
    }
}
