// A stand-in for the Unity engine: PlayerPrefs, kept in a JSON file. The file is the one named by
// the environment variable PLAYERPREFS_FILE, or else PlayerPrefs.json in the user's local
// application data folder. It is read on first use and written on Save and when the player quits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;

        public static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                if (!string.IsNullOrEmpty(path)) return path;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "keypad-game", "PlayerPrefs.json");
            }
        }

        static Store Loaded
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Loaded.Ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { Loaded.Strings.Remove(key); Loaded.Ints[key] = value; }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Loaded.Strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value) { Loaded.Ints.Remove(key); Loaded.Strings[key] = value; }

        public static void DeleteAll() { store = new Store(); }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Loaded));
        }

        internal static void Unload() { store = null; }
    }
}
