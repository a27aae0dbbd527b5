// Stand-in for UnityEngine.PlayerPrefs: typed keys with Unity's defaults, kept in a file so that a save is there at the next start.
// The file is $UNITY_PLAYERPREFS, or playerprefs.txt in the system's temporary folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        /// The file the values are kept in; the host may point it elsewhere.
        public static string FilePath { get; set; } =
            Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.Combine(Path.GetTempPath(), "playerprefs.txt");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null && loadedFrom == FilePath) return values;
                values = new Dictionary<string, object>();
                loadedFrom = FilePath;
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string key = Decode(p[1]);
                        switch (p[0])
                        {
                            case "i": values[key] = int.Parse(p[2]); break;
                            case "f": values[key] = float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture); break;
                            case "s": values[key] = Decode(p[2]); break;
                        }
                    }
                return values;
            }
        }
        static string Encode(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        static string Decode(string s) => Encoding.UTF8.GetString(Convert.FromBase64String(s));

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var kv in Values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value is string s ? Encode(s) : kv.Value.ToString();
                lines.Add(type + "\t" + Encode(kv.Key) + "\t" + v);
            }
            var dir = Path.GetDirectoryName(FilePath);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllLines(FilePath, lines);
        }

        /// <summary>
        /// Each set rewrites the whole file at once; Unity keeps changes in memory and writes them
        /// on Save or when the application quits.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }
        static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteAll() { Values.Clear(); Save(); }
    }
}
