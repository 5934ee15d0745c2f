using UnityEngine;

/// <summary>
/// Singleton placed in a scene: Instance is the one that woke last, or the one found in the scene.
/// It is never created on demand.
/// </summary>
public class BaseSingleton<T> : RalroRoBehaviour where T : MonoBehaviour
{
    private static T s_Instance;

    public static T Instance
    {
        get
        {
            if (s_Instance == null)
                s_Instance = FindObjectOfType<T>();
            return s_Instance;
        }
    }

    protected override void Awake()
    {
        s_Instance = this as T;
        base.Awake();
    }
}
