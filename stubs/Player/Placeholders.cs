// Stands in for the engine's player: what the editor would have saved into scenes and prefabs, as blank placeholders.
// A component gets a child object for each field it binds ([HierarchyResolve] fields by name or pattern; null public or
// [SerializeField] fields of a Component or GameObject type), as deep as needed, then its EditorSetup.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Player
{
    public static class Placeholders
    {
        private const int MaxDepth = 6;

        /// <summary>How many objects an array field of the object being built holds (the scene table's lengths, by Key).</summary>
        private static IDictionary<string, int> s_Counts = new Dictionary<string, int>();

        /// <summary>The object being built, where the keys of s_Counts start.</summary>
        private static Transform s_Root;

        /// <summary>Builds an inactive object named name (or takes the one given) holding the component with its bound children.</summary>
        public static Component Build(Type type, string name, Transform parent, GameObject existing = null, Action<Component> values = null, IDictionary<string, int> counts = null)
        {
            // A prefab built on the way (a pool's) has its own lengths; the outer object's are kept for after it.
            IDictionary<string, int> outerCounts = s_Counts;
            Transform outerRoot = s_Root;
            s_Counts = counts ?? new Dictionary<string, int>();
            try
            {
                GameObject go = existing;
                if (go == null)
                {
                    go = new GameObject(name);
                    go.SetActive(false);
                    go.transform.SetParent(parent, false);
                }
                s_Root = go.transform;
                return Fill(go, type, 0, values);
            }
            finally
            {
                s_Counts = outerCounts;
                s_Root = outerRoot;
            }
        }

        /// <summary>A field's key in the table's lengths: its name after the names of the placeholder children down to
        /// its component, which are those of the fields holding them ("CSR.MainQuickButtons.Hotkeys").</summary>
        private static string Key(Component c, FieldInfo f)
        {
            string key = f.Name;
            for (Transform t = c.transform; t != s_Root && t != null; t = t.parent)
            {
                key = t.name + "." + key;
            }
            return key;
        }

        private static int Count(Component c, FieldInfo f)
        {
            int count;
            return s_Counts.TryGetValue(Key(c, f), out count) ? count : 1;
        }

        private static Component Fill(GameObject go, Type type, int depth, Action<Component> values = null)
        {
            foreach (Type beside in SceneTable.Beside(type))
            {
                if (go.GetComponent(beside) == null)
                {
                    go.AddComponent(beside);
                }
            }
            Component c = go.GetComponent(type) ?? go.AddComponent(type);
            if (depth < MaxDepth)
            {
                Bind(c, depth);
            }
            values?.Invoke(c);
            MethodInfo setup = type.GetMethod("EditorSetup", BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
            if (setup != null)
            {
                try
                {
                    setup.Invoke(c, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogWarning("EditorSetup of " + type.Name + " on " + go.name + ": " + e.InnerException.Message);
                }
            }
            return c;
        }

        private static void Bind(Component c, int depth)
        {
            for (Type t = c.GetType(); t != null && t.Assembly == GamePlayer.Game; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    HierarchyResolveAttribute resolve = f.GetCustomAttribute<HierarchyResolveAttribute>();
                    if (resolve != null)
                    {
                        BindResolved(c, f, resolve, depth);
                    }
                    else if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && (Owned(f.FieldType) || typeof(Transform).IsAssignableFrom(f.FieldType)) && f.GetValue(c) as Object == null)
                    {
                        f.SetValue(c, Child(c.transform, f.Name, f.FieldType, depth));
                    }
                    else if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.FieldType.IsArray && (Owned(f.FieldType.GetElementType()) || f.FieldType.GetElementType() == typeof(Transform))
                             && s_Counts.ContainsKey(Key(c, f)))
                    {
                        Array array = Array.CreateInstance(f.FieldType.GetElementType(), s_Counts[Key(c, f)]);
                        for (int i = 0; i < array.Length; i++)
                        {
                            array.SetValue(Child(c.transform, f.Name + " " + i, f.FieldType.GetElementType(), depth), i);
                        }
                        f.SetValue(c, array);
                    }
                    else if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && f.GetValue(c) as Object == null && Art(f.FieldType) != null)
                    {
                        f.SetValue(c, Art(f.FieldType));
                    }
                    else if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && f.GetValue(c) == null)
                    {
                        f.SetValue(c, NewSerialized(f.FieldType));
                    }
                }
            }
        }

        /// <summary>What the engine's serializer makes of an empty field of a serializable class or list: a new one;
        /// a pool holder gets a prefab carrying the script its pooled objects name.</summary>
        public static object NewSerialized(Type type)
        {
            bool list = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            if (list ? !Serializable(type.GetGenericArguments()[0]) : type.Assembly != GamePlayer.Game)
            {
                return null;
            }
            if (!type.IsSerializable || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
            {
                return null;
            }
            object value = Activator.CreateInstance(type);
            Type script = PooledScript(type);
            if (script != null)
            {
                // Kept inactive, so the pool's copies wake only when they are spawned.
                GameObject prefab = Prefab(script, script.Name);
                prefab.SetActive(false);
                type.GetField("Prefab").SetValue(value, prefab);
            }
            return value;
        }

        /// <summary>What the engine serializes as a list element: plain values, engine objects and serializable classes.</summary>
        private static bool Serializable(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type) || type.IsSerializable;
        }

        private static Type PooledScript(Type holder)
        {
            for (Type t = holder; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(PoolManagement.SerializableGameObjectPoolTemplate<>))
                {
                    for (Type p = t.GetGenericArguments()[0]; p != null; p = p.BaseType)
                    {
                        if (p.IsGenericType && p.GetGenericTypeDefinition() == typeof(PoolManagement.SerializablePooledGameObjectWithScript<>))
                        {
                            return p.GetGenericArguments()[0];
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>A prefab asset: outside the scenes, never woken; its copies are scene objects.</summary>
        public static GameObject Prefab(Type component, string name)
        {
            GameObject prefab = new GameObject(name);
            prefab.SetActive(false);
            if (component != null)
            {
                Build(component, name, null, prefab, SceneTable.PrefabContent(component, prefab));
            }
            Engine.MarkAsset(prefab);
            prefab.SetActive(true);
            return prefab;
        }

        /// <summary>A child under the owner (or under its reference object) named so that the attribute finds it.</summary>
        private static void BindResolved(Component c, FieldInfo f, HierarchyResolveAttribute resolve, int depth)
        {
            if (resolve.SearchType != HierarchySerachTypeEnum.GetComponentsInChildren
                && resolve.SearchType != HierarchySerachTypeEnum.GetComponentInChildren
                && resolve.SearchType != HierarchySerachTypeEnum.Recursive)
            {
                return;
            }
            Type type = f.FieldType.IsArray ? f.FieldType.GetElementType()
                : f.FieldType.IsGenericType ? f.FieldType.GetGenericArguments()[0] : f.FieldType;
            string[] names = resolve.NamePatterns(f);
            string name = names.Length > 0 ? string.Join(" ", names) : f.Name;
            Transform parent = c.transform;
            if (!string.IsNullOrEmpty(resolve.ReferenceObjectName))
            {
                parent = parent.Find(resolve.ReferenceObjectName) ?? new GameObject(resolve.ReferenceObjectName).transform;
                parent.SetParent(c.transform, false);
            }
            if (!Owned(type) && !typeof(Transform).IsAssignableFrom(type))
            {
                return;
            }
            int count = Count(c, f);
            for (int i = 0; i < count; i++)
            {
                string childName = count > 1 ? name + " " + i : name;
                if (parent.Find(childName) == null)
                {
                    Child(parent, childName, type, depth);
                }
                else if (Owned(type) && type != typeof(GameObject) && parent.Find(childName).GetComponent(type) == null)
                {
                    Fill(parent.Find(childName).gameObject, type, depth + 1);
                }
            }
        }

        /// <summary>Blank art for an empty field of an art type: a material, texture, sprite or clip that shows nothing.</summary>
        private static Object Art(Type type)
        {
            if (type == typeof(Material))
            {
                return new Material((Shader)null) { name = "Placeholder" };
            }
            if (type == typeof(Texture) || type == typeof(Texture2D))
            {
                return new Texture2D(2, 2) { name = "Placeholder" };
            }
            if (type == typeof(Sprite))
            {
                return Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
            }
            if (type == typeof(AudioClip))
            {
                return new AudioClip { name = "Placeholder" };
            }
            return null;
        }

        private static bool Owned(Type type)
        {
            if (type == typeof(GameObject))
            {
                return true;
            }
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface || type == typeof(Transform) || type == typeof(RectTransform)
                || type == typeof(MonoBehaviour))
            {
                return false;
            }
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(RalroRoSingleton<>) || t.GetGenericTypeDefinition() == typeof(BaseSingleton<>)))
                {
                    return false;
                }
            }
            return true;
        }

        private static object Child(Transform parent, string name, Type type, int depth)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent, false);
            if (type == typeof(GameObject))
            {
                return go;
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return go.AddComponent(type);
            }
            return Fill(go, type, depth + 1);
        }

        /// <summary>Resources' provider: a blank texture, or a prefab carrying the component named by the path.</summary>
        public static Object Asset(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(Texture).IsAssignableFrom(type))
            {
                return new Texture2D(2, 2) { name = name };
            }
            if (!(type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
            {
                return null;
            }
            Type component = typeof(Component).IsAssignableFrom(type) && type != typeof(Component) ? type
                : GamePlayer.Game.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
            GameObject prefab = Prefab(component, name);
            return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : prefab;
        }
    }
}
