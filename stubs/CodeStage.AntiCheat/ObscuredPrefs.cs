// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredPrefs: typed values kept in memory and written
// to one file on Save. The file is named by the environment variable OBSCURED_PREFS (prefs.txt in the
// working folder when unset) and read again whenever that name changes. A missing key, or a key saved
// as another type, gives the default.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string loadedPath;

        /// <summary>
        /// In this stub the values live in a plain text file named here, unlike the toolkit's
        /// ObscuredPrefs, which keeps them encrypted in Unity's PlayerPrefs.
        /// </summary>
        static string FilePath => Environment.GetEnvironmentVariable("OBSCURED_PREFS") ?? "prefs.txt";

        static Dictionary<string, object> Values
        {
            get
            {
                // When OBSCURED_PREFS names another file, any values not yet saved are dropped and
                // the new file is read.
                if (loadedPath == FilePath) return values;
                loadedPath = FilePath;
                values.Clear();
                if (File.Exists(loadedPath))
                    foreach (var parts in File.ReadAllLines(loadedPath).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                        values[parts[0]] = Parse(parts[1], parts[2]);
                return values;
            }
        }

        static object Parse(string type, string text)
        {
            var inv = CultureInfo.InvariantCulture;
            switch (type)
            {
                case "int": return int.Parse(text, inv);
                case "long": return long.Parse(text, inv);
                case "float": return float.Parse(text, inv);
                case "bool": return text == "True";
                default: return text;
            }
        }

        static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static long GetLong(string key, long defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static bool GetBool(string key, bool defaultValue = false) => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetLong(string key, long value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetBool(string key, bool value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            var inv = CultureInfo.InvariantCulture;
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + TypeName(p.Value) + "\t" + Convert.ToString(p.Value, inv)));
        }

        static string TypeName(object v) => v is int ? "int" : v is long ? "long" : v is float ? "float" : v is bool ? "bool" : "string";
    }
}
