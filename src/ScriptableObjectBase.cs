using UnityEngine;

/// <summary>
/// Settings asset read once, from the asset named as the type, and shared from then on.
/// </summary>
public class ScriptableObjectBase<T> : ScriptableObject where T : ScriptableObject
{
    protected static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
                instance = ScriptableObjectHelper.CreateOrLoadInstance<T>(typeof(T).Name);
            return instance;
        }
    }
}
