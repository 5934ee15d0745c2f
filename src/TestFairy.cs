using UnityEngine;

/// <summary>
/// Settings asset holding the app token. The Allowed flag comes from the base class.
/// </summary>
public class TestFairyProxySettings : ProxySettingsBase<TestFairyProxySettings>
{
    // in the editor, paste in TestFairy app token after first compilation
    public string AppToken;
}

public static class TestFairyProxy
{
    /// <summary>
    /// Automatically initializes plugin at launch
    /// </summary>
    [RuntimeInitializeOnLoadMethod( RuntimeInitializeLoadType.BeforeSceneLoad )]
	public static void InitializePlugin()
    {
        // Checked before the first scene loads. With the setting off, nothing is initialized.
        if( TestFairyProxySettings.Instance.Allowed )
        {
            InitializeCallbackObject();
        }
	}
	
    private static void InitializeCallbackObject()
    {
	}
}
