using UnityEngine;

public static class ScriptableObjectHelper
{
    /// <summary>
    /// The settings asset of that name from Resources, or a new instance with its defaults when
    /// there is none.
    /// </summary>
    public static T CreateOrLoadInstance<T>(string name) where T : ScriptableObject
    {
        T asset = Resources.Load<T>(name);
        if (asset == null)
        {
            Debug.LogWarning("Settings asset " + name + " is missing; using the defaults.");
            asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
        }
        return asset;
    }
}
