// Stand-in for the Unity engine: PlayerPrefs, kept in a JSON file ({"ints":{},"floats":{},"strings":{}}) at PlayerPrefs.FilePath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static Store store;

        /// <summary>The file the values live in; setting it (re)reads that file.</summary>
        public static string FilePath { get => path; set { path = value; store = null; } }

        static Store S
        {
            get
            {
                if (store != null) return store;
                try { store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : null; }
                catch (JsonException) { store = null; }
                return store ??= new Store();
            }
        }

        public static void Save()
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            File.WriteAllText(path, JsonSerializer.Serialize(S));
        }

        static void Remove(string key) { S.ints.Remove(key); S.floats.Remove(key); S.strings.Remove(key); }
        /// <summary>
        /// Each setter, and DeleteKey, writes the whole file at once through Save. Unity keeps set
        /// values in memory until Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Remove(key); S.ints[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Remove(key); S.floats[key] = value; Save(); }
        public static void SetString(string key, string value) { Remove(key); S.strings[key] = value ?? ""; Save(); }
        public static int GetInt(string key, int defaultValue = 0) => S.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => S.floats.TryGetValue(key, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => S.strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static void DeleteKey(string key) { Remove(key); Save(); }
    }
}
