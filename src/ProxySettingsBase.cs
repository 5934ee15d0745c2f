using UnityEngine;

/// <summary>
/// Settings of a proxy to an outside service: whether it is on, and on which platforms it may run.
/// </summary>
public class ProxySettingsBase<T> : ScriptableObjectBase<T>, IProxySettingsBase where T : ScriptableObject
{
    [SerializeField] private bool enabled = true;
    [SerializeField] private bool android = true;
    [SerializeField] private bool iOS = true;

    public bool IsEnabled
    {
        get { return enabled; }
    }

    /// <summary>
    /// On, and allowed on the platform the game runs on.
    /// </summary>
    public bool Allowed
    {
        get { return enabled && (Application.platform == RuntimePlatform.IPhonePlayer ? iOS : android); }
    }
}
