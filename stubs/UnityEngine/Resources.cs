// Stand-in for UnityEngine's Resources and TextAsset (Unity engine, not available here).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            return (Object)Engine.FindPrefab(path) ?? LoadText(path);
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type type)
        {
            if (type == typeof(TextAsset))
            {
                return LoadText(path);
            }
            GameObject prefab = Engine.FindPrefab(path);
            if (prefab == null || type.IsInstanceOfType(prefab))
            {
                return prefab;
            }
            return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : null;
        }

        private static TextAsset LoadText(string path)
        {
            // Only .json and .txt files load as text here, while Unity also loads text assets with
            // other extensions such as .xml or .bytes.
            foreach (string extension in new[] { ".json", ".txt" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
                if (File.Exists(file))
                {
                    return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
                }
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }
}
