// Stand-in for the Unity engine's Resources and PlayerPrefs. Resources reads TextAssets from the
// files under the Resources folder beside the built assemblies (json, txt, csv, bytes); the art
// (clips, sprites, textures, prefabs) is a blank placeholder named after its path, unless the
// running scene registered an asset for that path. PlayerPrefs keep their values for the run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_bytes;

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            m_bytes = bytes;
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(m_bytes).TrimStart('\uFEFF'); }
        }

        /// <summary>The text, as Unity gives it.</summary>
        public override string ToString()
        {
            return text;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone;
        public float progress;
        public bool allowSceneActivation = true;
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset;
    }

    public static class Resources
    {
        static readonly string[] s_textExtensions = { ".json", ".txt", ".csv", ".bytes" };

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Engine.RegisteredAsset(path);
            if (asset != null && systemTypeInstance.IsInstanceOfType(asset))
            {
                return asset;
            }
            if (systemTypeInstance == typeof(TextAsset) || systemTypeInstance == typeof(Object))
            {
                foreach (string extension in s_textExtensions)
                {
                    string file = Path.Combine(Application.dataPath, "Resources", path + extension);
                    if (File.Exists(file))
                    {
                        return new TextAsset(Path.GetFileName(path), File.ReadAllBytes(file));
                    }
                }
                return null;
            }
            Object placeholder = systemTypeInstance == typeof(GameObject) ? new GameObject(path) : (Object)Activator.CreateInstance(systemTypeInstance);
            placeholder.name = path;
            return Engine.Asset(placeholder);
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        /// <summary>The editor's asset at that project path: here only one the scene registered.</summary>
        public static T LoadAssetAtPath<T>(string assetPath) where T : Object
        {
            return Engine.RegisteredAsset(assetPath) as T;
        }

        /// <summary>Done at once: the coroutine waiting for it goes on at its next step.</summary>
        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return new ResourceRequest { asset = Load<T>(path), isDone = true, progress = 1 };
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();

        internal static void Clear()
        {
            s_values.Clear();
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return s_values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            s_values[key] = value;
        }
    }
}
