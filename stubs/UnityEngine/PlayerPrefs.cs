// Stand-in for Unity's PlayerPrefs: the values are kept in a text file, one "key=value" a line,
// so they survive a restart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PlayerPrefs.txt");

        public static int GetInt(string key)
        {
            string text;
            return Load().TryGetValue(key, out text) ? int.Parse(text, CultureInfo.InvariantCulture) : 0;
        }

        public static float GetFloat(string key)
        {
            string text;
            return Load().TryGetValue(key, out text) ? float.Parse(text, CultureInfo.InvariantCulture) : 0;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Every set rereads and rewrites the whole file at once, where Unity keeps the values in
        /// memory until they are saved.
        /// </summary>
        private static void Set(string key, string text)
        {
            Dictionary<string, string> values = Load();
            values[key] = text;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllLines(filePath, lines);
        }

        private static Dictionary<string, string> Load()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            if (File.Exists(filePath))
            {
                foreach (string line in File.ReadAllLines(filePath))
                {
                    string[] parts = line.Split('=', 2);
                    values[parts[0]] = parts[1];
                }
            }
            return values;
        }
    }
}
