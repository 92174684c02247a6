// Stand-in for the Unity engine: PlayerPrefs, kept in PlayerPrefs.json under
// Application.persistentDataPath. Every Set* writes the file through, so a run that ends abruptly
// keeps what was set; Reload() (for the host and tests) reads the file again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null) Reload();
                return s_Values;
            }
        }

        /// <summary> Host/test: reads the file again (GAME_DATA_PATH is read again too). </summary>
        public static void Reload()
        {
            Application.ResetDataPath();
            s_Values = new Dictionary<string, object>();
            string path = FilePath;
            if (!File.Exists(path)) return;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
            {
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                {
                    JsonElement type = p.Value.GetProperty("type");
                    JsonElement value = p.Value.GetProperty("value");
                    switch (type.GetString())
                    {
                        case "int": s_Values[p.Name] = value.GetInt32(); break;
                        default: s_Values[p.Name] = value.GetString(); break;
                    }
                }
            }
        }

        public static void Save()
        {
            Dictionary<string, object> values = Values;
            Directory.CreateDirectory(Application.persistentDataPath);
            using (MemoryStream ms = new MemoryStream())
            {
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                {
                    w.WriteStartObject();
                    foreach (KeyValuePair<string, object> kv in values)
                    {
                        w.WriteStartObject(kv.Key);
                        if (kv.Value is int) { w.WriteString("type", "int"); w.WriteNumber("value", (int)kv.Value); }
                        else { w.WriteString("type", "string"); w.WriteString("value", (string)kv.Value); }
                        w.WriteEndObject();
                    }
                    w.WriteEndObject();
                }
                string tmp = FilePath + ".tmp";
                File.WriteAllBytes(tmp, ms.ToArray());
                File.Move(tmp, FilePath, true);
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            // Unity keeps set values in memory until Save() or quitting, but here every set
            // rewrites the whole file.
            Save();
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? string.Empty); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
    }
}
