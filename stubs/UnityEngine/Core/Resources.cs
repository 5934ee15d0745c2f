// Stand-in for the Unity engine: UnityEngine.Resources. A ScriptableObject is read from Resources/<path>.json beside the
// program; any other asset comes from the player's Provider (blank placeholders) or is missing (null).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        /// <summary>Where the JSON assets lie; defaults to the Resources folder beside the program.</summary>
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>The player hands out what the game's prefabs would be (path, type); null when there is none.</summary>
        public static Func<string, Type, Object> Provider;

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.FullName + ":" + path;
            if (s_Loaded.TryGetValue(key, out Object cached) && cached != null)
            {
                return cached;
            }
            Object result = null;
            string file = Path.Combine(Folder, path + ".json");
            if (systemTypeInstance.IsAssignableFrom(typeof(ScriptableObject)) || typeof(ScriptableObject).IsAssignableFrom(systemTypeInstance) && File.Exists(file))
            {
                Type type = File.Exists(file) ? AssetType(file, systemTypeInstance) : null;
                if (type != null)
                {
                    ScriptableObject so = ScriptableObject.CreateInstance(type);
                    JsonConvert.PopulateObject(File.ReadAllText(file), so, JsonUtility.Settings);
                    so.name = Path.GetFileName(path);
                    result = so;
                }
            }
            if (result == null)
            {
                result = Provider?.Invoke(path, systemTypeInstance);
            }
            if (result != null)
            {
                s_Loaded[key] = result;
            }
            return result;
        }

        /// <summary>The asset's class: the requested one, or the one its "m_Script" names, as an asset file names its script.</summary>
        private static Type AssetType(string file, Type requested)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(requested) && !requested.IsAbstract)
            {
                return requested;
            }
            string script = (string)Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(file))["m_Script"];
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(script ?? string.Empty);
                if (type != null && requested.IsAssignableFrom(type))
                {
                    return type;
                }
            }
            return null;
        }

        public static Object[] LoadAll(string path)
        {
            return LoadAll<Object>(path);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> result = new List<T>();
            string folder = Path.Combine(Folder, path);
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.json"))
                {
                    // Only .json files are listed, so assets that only the Provider supplies never
                    // appear, whereas Unity's LoadAll returns every asset of the type in the
                    // folder.
                    T asset = Load<T>(Path.Combine(path, Path.GetFileNameWithoutExtension(file)));
                    if (asset != null)
                    {
                        result.Add(asset);
                    }
                }
            }
            return result.ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Frees nothing and is done at once; Unity unloads assets that nothing references.
            return new AsyncOperation { isDone = true };
        }

        internal static void Reset()
        {
            s_Loaded.Clear();
            Provider = null;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = string.Empty;
            Engine.Send(so, "Awake");
            Engine.Send(so, "OnEnable");
            return so;
        }
    }

    /// <summary>Stand-in for the engine's JSON: hands on to Newtonsoft.Json over public and [SerializeField] fields.</summary>
    public static class JsonUtility
    {
        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        public static string ToJson(object obj, bool prettyPrint = false)
        {
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, Settings);
        }

        public static T FromJson<T>(string json)
        {
            // Newtonsoft here builds any type it can, top-level arrays included, which Unity's
            // JsonUtility does not accept.
            return JsonConvert.DeserializeObject<T>(json, Settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, Settings);
        }
    }
}
