// Stand-in for the Unity engine: Resources (an asset is the JSON file Resources/<path>.json beside
// the game's assemblies, read with JsonUtility into a new instance of the asked type; a path loads
// once and is shared, as Unity shares a loaded asset) and the Profiler's memory size.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.FullName + ":" + path;
            Object cached;
            if (s_Loaded.TryGetValue(key, out cached) && cached != null) return cached;
            string file = FindFile(path + ".json");
            if (file == null) return null;
            Object asset = typeof(ScriptableObject).IsAssignableFrom(systemTypeInstance)
                ? ScriptableObject.CreateInstance(systemTypeInstance)
                : (Object)Activator.CreateInstance(systemTypeInstance, true);
            JsonUtility.FromJsonOverwrite(File.ReadAllText(file), asset);
            asset.name = Path.GetFileName(path);
            s_Loaded[key] = asset;
            return asset;
        }

        static string FindFile(string relative)
        {
            string[] roots =
            {
                Path.GetDirectoryName(typeof(Resources).Assembly.Location),
                AppContext.BaseDirectory,
            };
            foreach (string root in roots)
            {
                if (string.IsNullOrEmpty(root)) continue;
                string p = Path.Combine(root, "Resources", relative);
                if (File.Exists(p)) return p;
            }
            return null;
        }

        /// <summary> Every live object of the type, active or not, assets included. </summary>
        public static Object[] FindObjectsOfTypeAll(Type type) { return Registry.AllOf(type).ToArray(); }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in Registry.AllOf(typeof(T))) list.Add((T)o);
            return list.ToArray();
        }
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        /// <summary> A texture takes width*height*4 bytes; other objects are counted as nothing. </summary>
        public static int GetRuntimeMemorySize(Object o)
        {
            Texture t = o as Texture;
            return t == null ? 0 : t.width * t.height * 4;
        }
    }
}
