using System.Reflection;
using RalroRo.Attributes;
using UnityEngine;

/// <summary>
/// Singleton behaviour. Instance is the live one: the object that woke last as this type, the one
/// found in the scene, or, unless [RalroRoSingleton(DontCreateNew)], a new one made from the
/// prefab (LoadFromPrefab) or on a new GameObject named after the type.
/// </summary>
public class RalroRoSingleton<T> : RalroRoBehaviour where T : MonoBehaviour
{
    private static T s_Instance;

    private static RalroRoSingletonAttribute Options
    {
        get { return typeof(T).GetCustomAttribute<RalroRoSingletonAttribute>() ?? new RalroRoSingletonAttribute(); }
    }

    public static T Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<T>();
                if (s_Instance == null)
                    s_Instance = Create();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// Makes sure the singleton exists.
    /// </summary>
    public static void Init()
    {
        if (Instance == null)
            Debug.LogWarning(typeof(T).Name + " singleton is not in the scene and is not created.");
    }

    private static T Create()
    {
        RalroRoSingletonAttribute options = Options;
        if (options.DontCreateNew)
            return null;

        GameObject go;
        if (options.LoadFromPrefab)
        {
            GameObject prefab = Resources.Load<GameObject>(options.PrefabName ?? typeof(T).Name);
            if (prefab == null)
            {
                Debug.LogError("Singleton prefab " + (options.PrefabName ?? typeof(T).Name) + " is missing.");
                return null;
            }
            go = Instantiate(prefab);
            go.name = typeof(T).Name;
        }
        else
        {
            go = new GameObject(typeof(T).Name);
        }

        T result = go.GetComponent<T>();
        if (result == null)
            result = go.AddComponent<T>();
        if (options.DontDestroyOnLoad)
            DontDestroyOnLoad(go);
        return result;
    }

    protected override void Awake()
    {
        if (s_Instance != null && s_Instance != (object)this && Options.DontDestroyOnLoad)
        {
            // The persistent one stays; a copy placed in a later scene goes.
            Destroy(gameObject);
            return;
        }

        s_Instance = this as T;
        if (Options.DontDestroyOnLoad)
            DontDestroyOnLoad(gameObject);

        base.Awake();
        OnSingletonInitComplete();
    }

    /// <summary>
    /// Called once this object is the singleton and has woken.
    /// </summary>
    public virtual void OnSingletonInitComplete()
    {
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }
}
