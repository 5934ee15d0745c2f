/*
 * Before the first scene loads, checks ParseProxySettings.Allowed and, when it is set, calls
 * InitializeCallbackObject, whose body is empty.
 */
using UnityEngine;

public static class ParseProxy
{
    /// <summary>
    /// Automatically initializes plugin at launch
    /// </summary>
    [RuntimeInitializeOnLoadMethod( RuntimeInitializeLoadType.BeforeSceneLoad )]
	public static void InitializePlugin()
    {
        if( ParseProxySettings.Instance.Allowed )
        {
            InitializeCallbackObject();
        }
	}

    private static void InitializeCallbackObject()
    {
	}
}
