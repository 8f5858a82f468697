// Stand-in for UnityEngine.Resources: text assets are read from the Resources/ folder beside the
// program; any other asset is a blank placeholder named after its path, so missing art never stops
// the game. A prefab placeholder carries the component asked for, plus the components listed one
// per line in "<path>.prefab" when that file exists. Loaded assets are kept until unloaded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] textExtensions = { ".txt", ".xml", ".csv", ".json", ".bytes" };

        static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            // The cache key includes the requested type, so Load<GameObject> and Load of a
            // component type on one path give separate placeholder prefabs, unlike Unity, where
            // both come from the same prefab asset.
            string key = path + "|" + systemTypeInstance.FullName;
            if (loaded.TryGetValue(key, out Object cached) && cached != null) return cached;
            Object asset = LoadAsset(path, systemTypeInstance);
            if (asset != null) loaded[key] = asset;
            return asset;
        }

        static Object LoadAsset(string path, Type type)
        {
            string assetName = Path.GetFileName(path);
            string file = textExtensions.Select(ext => Path.Combine(Folder, path + ext)).FirstOrDefault(File.Exists);
            if (file != null && type.IsAssignableFrom(typeof(TextAsset)))
                return new TextAsset { name = assetName, text = File.ReadAllText(file) };
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var prefab = new GameObject(assetName, false);
                string list = Path.Combine(Folder, path + ".prefab");
                if (File.Exists(list))
                    foreach (string typeName in File.ReadAllLines(list).Select(l => l.Trim()).Where(l => l.Length > 0))
                        prefab.AddComponent(FindType(typeName));
                if (type == typeof(GameObject)) return prefab;
                if (prefab.GetComponent(type) == null && !type.IsAbstract) prefab.AddComponent(type);
                return prefab.GetComponent(type);
            }
            if (type == typeof(Object) || type.IsAbstract || file != null) return null;
            var blank = (Object)Activator.CreateInstance(type, true);
            blank.name = assetName;
            return blank;
        }

        static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
                ?? throw new InvalidOperationException("No component type " + name);
        }

        internal static void UnloadAll() { loaded.Clear(); }

        /// <summary>
        /// Only drops cache entries and accepts any object, unlike Unity, which refuses GameObjects
        /// and components here.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (string key in loaded.Where(p => ReferenceEquals(p.Value, assetToUnload)).Select(p => p.Key).ToList())
                loaded.Remove(key);
        }
    }
}
