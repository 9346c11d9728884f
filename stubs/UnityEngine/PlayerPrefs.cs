// Stand-in for UnityEngine's PlayerPrefs (Unity engine, not available here).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store store;
        private static string storePath;

        private static Store Data
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (store == null || path != storePath)
                {
                    storePath = path;
                    store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
                }
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Data.ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Data.strings.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            DeleteKey(key, false);
            Data.ints[key] = value;
            // Each Set call writes the whole store to disk at once here, whereas Unity keeps
            // changes in memory until Save is called or the application quits.
            Save();
        }

        public static void SetString(string key, string value)
        {
            DeleteKey(key, false);
            Data.strings[key] = value;
            Save();
        }

        public static bool HasKey(string key)
        {
            return Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            DeleteKey(key, true);
        }

        public static void Save()
        {
            string json = JsonSerializer.Serialize(Data);
            File.WriteAllText(storePath, json);
        }

        private static void DeleteKey(string key, bool save)
        {
            Data.ints.Remove(key);
            Data.strings.Remove(key);
            if (save)
            {
                Save();
            }
        }

        internal static void ClearCache()
        {
            store = null;
            storePath = null;
        }
    }
}
