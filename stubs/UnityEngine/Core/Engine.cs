// Stand-in for the Unity engine's native core: the object registry, the messages it sends, Instantiate,
// Destroy and the one frame loop (Engine.Step) that the player and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        private static readonly List<Object> s_DestroyQueue = new List<Object>();
        private static readonly List<KeyValuePair<float, Action>> s_Delayed = new List<KeyValuePair<float, Action>>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static readonly CoroutineScheduler Coroutines = new CoroutineScheduler();
        internal static readonly InvokeScheduler Invokes = new InvokeScheduler();

        internal static IEnumerable<GameObject> AllGameObjects => s_GameObjects.Where(g => !g.m_Destroyed).ToArray();

        /// <summary>Every live root object, for the player's `show`.</summary>
        public static GameObject[] RootObjects => AllGameObjects.Where(g => g.transform.parent == null && !g.m_Asset).ToArray();

        internal static void Register(GameObject go)
        {
            s_GameObjects.Add(go);
        }

        #region Messages

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (s_Methods.TryGetValue(key, out MethodInfo cached))
            {
                return cached;
            }
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition);
            }
            s_Methods[key] = found;
            return found;
        }

        /// <summary>Sends a message the engine's way: a thrown exception is logged and the loop goes on.</summary>
        internal static bool Send(Object target, string message, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), message, args.Length);
            if (m == null)
            {
                return false;
            }
            try
            {
                object result = m.Invoke(target, args.Length == 0 ? null : args);
                // Any message whose method returns an IEnumerator is started as a coroutine here.
                // In Unity, only some messages, such as Start, may be coroutines; Awake and Update
                // may not.
                if (result is IEnumerator routine && target is MonoBehaviour mb)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            return true;
        }

        internal static bool SendMessage(Component target, string message, object value)
        {
            MethodInfo m = FindMethod(target.GetType(), message, 1);
            if (m != null)
            {
                return Send(target, message, value);
            }
            return Send(target, message);
        }

        /// <summary>Sends a message to every live behaviour (OnApplicationPause, OnApplicationQuit, OnLevelWasLoaded).</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (Behaviour b in LiveBehaviours())
            {
                if (b.isActiveAndEnabled)
                {
                    Send(b, message, args);
                }
            }
        }

        private static List<Behaviour> LiveBehaviours()
        {
            List<Behaviour> result = new List<Behaviour>();
            foreach (GameObject go in s_GameObjects.ToArray())
            {
                if (!go.m_Destroyed)
                {
                    result.AddRange(go.m_Components.OfType<Behaviour>().Where(b => !b.m_Destroyed));
                }
            }
            return result;
        }

        #endregion

        #region Lifecycle

        internal static Component CreateComponent(Type type)
        {
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
            {
                throw new ArgumentException("Can't add component of type " + type.Name);
            }
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? (Component)ctor.Invoke(null) : (Component)RuntimeHelpers.GetUninitializedObject(type);
        }

        internal static void OnComponentAdded(Component c)
        {
            if (c is Behaviour b && c.gameObject.activeInHierarchy)
            {
                Wake(b);
            }
        }

        private static void Wake(Behaviour b)
        {
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                Send(b, "Awake");
            }
            if (b.m_Enabled && !b.m_EnabledCalled && !b.m_Destroyed && b.gameObject.activeInHierarchy)
            {
                b.m_EnabledCalled = true;
                Send(b, "OnEnable");
            }
        }

        private static void Sleep(Behaviour b)
        {
            if (b.m_EnabledCalled)
            {
                b.m_EnabledCalled = false;
                Send(b, "OnDisable");
            }
        }

        internal static void OnActiveChanged(GameObject go, bool active)
        {
            foreach (Behaviour b in go.GetComponentsInChildren(typeof(Behaviour), true))
            {
                if (active && b.gameObject.activeInHierarchy)
                {
                    Wake(b);
                }
                else if (!active)
                {
                    Sleep(b);
                    Coroutines.Stop(b as MonoBehaviour, c => true);
                }
            }
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            if (!b.gameObject.activeInHierarchy)
            {
                return;
            }
            if (b.m_Enabled)
            {
                Wake(b);
            }
            else
            {
                Sleep(b);
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            s_DestroyQueue.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.m_Children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.m_Components.ToArray())
                {
                    DestroyComponent(c);
                }
                go.transform.parent?.m_Children.Remove(go.transform);
                go.m_Destroyed = true;
                s_GameObjects.Remove(go);
            }
            else if (obj is Transform t)
            {
                // Destroying a Transform takes its whole GameObject with it in this stub, unlike
                // Unity, which refuses to destroy a Transform and logs an error instead.
                DestroyNow(t.gameObject);
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject?.m_Components.Remove(c);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                Sleep(b);
                Coroutines.Stop(b as MonoBehaviour, r => true);
                Invokes.Cancel(b as MonoBehaviour, null);
                if (b.m_Awoken)
                {
                    Send(b, "OnDestroy");
                }
            }
            c.m_Destroyed = true;
        }

        /// <summary>Makes the object an asset (a prefab): outside every scene, never woken; its clones are scene objects.</summary>
        public static void MarkAsset(GameObject go)
        {
            go.m_Asset = true;
        }

        /// <summary>Destroys every object that is not marked DontDestroyOnLoad (a scene change).</summary>
        internal static void UnloadScene()
        {
            foreach (GameObject go in RootObjects)
            {
                if (!go.m_Persistent && !go.m_Asset)
                {
                    DestroyNow(go);
                }
            }
        }

        /// <summary>Destroys everything and resets time, input and scenes: a fresh engine for the next test.</summary>
        public static void Reset()
        {
            foreach (GameObject go in RootObjects)
            {
                DestroyNow(go);
            }
            s_GameObjects.Clear();
            s_DestroyQueue.Clear();
            s_Delayed.Clear();
            Coroutines.Clear();
            Invokes.Clear();
            Time.Reset();
            Input.Reset();
            SceneManagement.SceneManager.Reset();
            Resources.Reset();
            PlayerPrefs.Reset();
            Application.Reset();
            Screen.Reset();
            GUI.Reset();
            Shader.Reset();
            AudioListener.Reset();
        }

        #endregion

        #region Instantiate

        internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (original is ScriptableObject so)
            {
                ScriptableObject copy = ScriptableObject.CreateInstance(so.GetType());
                CopyFields(so, copy, new Dictionary<Object, Object>());
                copy.name = so.name + "(Clone)";
                return copy;
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // Any other Object, such as a texture or clip, is returned as it is, not copied,
                // unlike Unity's Instantiate, which makes a new copy of any Object.
                return original;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneHierarchy(source, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
            {
                if (pair.Key is Component src && !(src is Transform))
                {
                    CopyFields(src, pair.Value, map);
                }
            }
            RectTransform rt = source.transform as RectTransform;
            if (rt != null && clone.transform is RectTransform crt)
            {
                crt.anchorMin = rt.anchorMin;
                crt.anchorMax = rt.anchorMax;
                crt.pivot = rt.pivot;
                crt.sizeDelta = rt.sizeDelta;
            }
            if (parent != null)
            {
                clone.transform.SetParent(parent, false);
            }
            if (placed)
            {
                clone.transform.position = position;
                clone.transform.rotation = rotation;
            }
            clone.m_ActiveSelf = false;
            clone.SetActive(source.m_ActiveSelf);
            return original is GameObject ? clone : map[original];
        }

        private static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(source.name, true, source.transform is RectTransform);
            clone.m_ActiveSelf = false;
            clone.tag = source.tag;
            clone.layer = source.layer;
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                {
                    continue;
                }
                Component copy = CreateComponent(c.GetType());
                copy.Attach(clone);
                clone.m_Components.Add(copy);
                if (c is Behaviour b)
                {
                    ((Behaviour)copy).m_Enabled = b.m_Enabled;
                }
                map[c] = copy;
            }
            foreach (Transform child in source.transform.m_Children)
            {
                GameObject childClone = CloneHierarchy(child.gameObject, map);
                childClone.m_ActiveSelf = child.gameObject.m_ActiveSelf;
                childClone.transform.SetParent(clone.transform, false);
                childClone.transform.localPosition = child.localPosition;
                childClone.transform.localRotation = child.localRotation;
                childClone.transform.localScale = child.localScale;
            }
            return clone;
        }

        /// <summary>Copies the serialized fields (public or [SerializeField], not [NonSerialized]) the engine's way:
        /// references into the cloned hierarchy point at the clone, serializable classes, arrays and lists are copied,
        /// and the rest of the clone keeps its own initial values.</summary>
        private static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (Serialized(f))
                    {
                        f.SetValue(target, Copy(f.GetValue(source), map));
                    }
                }
            }
        }

        private static bool Serialized(FieldInfo f)
        {
            return !f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType);
        }

        private static bool Serializable(Type type)
        {
            if (type.IsArray)
            {
                return Serializable(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Serializable(type.GetGenericArguments()[0]);
            }
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || (type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && !type.IsGenericType && type != typeof(object));
        }

        private static object Copy(object value, Dictionary<Object, Object> map)
        {
            // A null array, list or plain serializable-class field stays null in the clone here.
            // Unity's serializer stores no null for these, so its clone gets an empty collection
            // or a new default instance instead.
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
            {
                return value;
            }
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            Type type = value.GetType();
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Copy(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(Copy(item, map));
                }
                return list;
            }
            object clone = type.IsValueType ? value : RuntimeHelpers.GetUninitializedObject(type);
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (!type.IsValueType && ctor != null)
            {
                clone = ctor.Invoke(null);
            }
            CopyFields(value, clone, map);
            return clone;
        }

        #endregion

        #region Frame loop

        internal static void Delay(float seconds, Action action)
        {
            s_Delayed.Add(new KeyValuePair<float, Action>(Time.time + seconds, action));
        }

        /// <summary>Advances one frame by dt seconds of real time.</summary>
        public static void Step(float dt)
        {
            Time.Advance(dt);
            SceneManagement.SceneManager.ProcessPending();

            List<Behaviour> behaviours = LiveBehaviours();
            foreach (Behaviour b in behaviours)
            {
                if (!b.m_Started && b.m_Awoken && b.isActiveAndEnabled)
                {
                    b.m_Started = true;
                    Send(b, "Start");
                }
            }
            // FixedUpdate and the physics step run exactly once per Step, whatever dt is. In
            // Unity, they run zero or more times a frame, as many as the fixed timestep fits into
            // the elapsed time.
            Invoke(behaviours, "FixedUpdate");
            Physics.Step();
            Invoke(behaviours, "Update");
            foreach (KeyValuePair<float, Action> d in s_Delayed.Where(d => d.Key <= Time.time).ToArray())
            {
                s_Delayed.Remove(d);
                d.Value();
            }
            Invokes.Run();
            Coroutines.Run(YieldPoint.Update);
            Invoke(behaviours, "LateUpdate");
            GUI.Drawn.Clear();
            Invoke(behaviours, "OnGUI");
            Coroutines.Run(YieldPoint.EndOfFrame);
            foreach (Object obj in s_DestroyQueue.ToArray())
            {
                DestroyNow(obj);
            }
            s_DestroyQueue.Clear();
            Input.EndFrame();
        }

        private static void Invoke(List<Behaviour> behaviours, string message)
        {
            foreach (Behaviour b in behaviours)
            {
                if (b.m_Started && b.isActiveAndEnabled)
                {
                    Send(b, message);
                }
            }
        }

        /// <summary>Steps frames of dt seconds until the given span of real time has passed.</summary>
        public static void Run(float seconds, float dt = 1f / 60f)
        {
            for (float t = 0f; t < seconds - 1e-6f; t += dt)
            {
                Step(dt);
            }
        }

        #endregion
    }
}
