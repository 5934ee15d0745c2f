/*
 * Before the first scene loads, if GoogleAnalyticsProxySettings allows it, runs
 * InitializeCallbackObject and then StartPlugin. Those two methods and the static Log methods have
 * empty bodies, so none of them has any effect. Only the instance Send overloads act: one issues a
 * GET through NetworkController, and the other a POST with the given bytes.
 */
using UnityEngine;

public class GoogleAnalyticsProxy
{
    /// <summary>
    /// Automatically initializes plugin at launch
    /// </summary>
    [RuntimeInitializeOnLoadMethod( RuntimeInitializeLoadType.BeforeSceneLoad )]
	public static void InitializePlugin()
    {
        if( GoogleAnalyticsProxySettings.Instance.Allowed )
        {
			InitializeCallbackObject();
			StartPlugin();
        }
    }

    private static void InitializeCallbackObject()
    {
    }
    
	private static void StartPlugin()
	{
	}

    public static void LogScreen( string screen )
    {
    }

    /// <summary>
    /// button pressed
    /// </summary>
    public static void LogButtonPressed( string action, string label = null, string value = null )
    {
    }

    /// <summary>
    /// event
    /// </summary>
	public static void LogEvent( string category, string action, string label = null, string value = null )
	{
	}

	/// <summary>
	/// event
	/// </summary>
	public static void LogEventPost( string category, string action, string label = null, string value = null )
	{
	}

    public static void LogException( string description = null, bool fatal = true )
    {
    }

    /// <summary>
    /// Unlike the other members, Send is an instance method, so callers need a GoogleAnalyticsProxy
    /// object to use it.
    /// </summary>
    public void Send( string url )
    {
        NetworkController.GET( url, null );
    }

    public void Send( string url, byte[] content )
    {
        NetworkController.POST( url, content, null );
    }
}
