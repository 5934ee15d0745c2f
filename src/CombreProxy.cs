/*
 * Before the first scene loads, checks CombreProxySettings.Allowed and, if it is set, calls
 * InitializeCallbackObject, whose body is empty.
 */
using UnityEngine;

public static class CombreProxy
{
    // Automatically initializes plugin at launch
    [RuntimeInitializeOnLoadMethod( RuntimeInitializeLoadType.BeforeSceneLoad )]
    public static void InitializePlugin()
    {
        if(CombreProxySettings.Instance.Allowed)
        {
            InitializeCallbackObject();
        }
    }

    private static void InitializeCallbackObject ()
    {
    }
}
