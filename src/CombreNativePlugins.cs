/*
 * Bridges Unity to an Android Java plugin through JNI. InitNativePlugin reads the current activity
 * from UnityPlayer, gets the plugin singleton through getInstance and passes it the activity,
 * caching both in static fields. The other methods call static Java methods on that cached object,
 * so InitNativePlugin must run first. Every argument travels as a string, and bools become "true"
 * or "false".
 */
using UnityEngine;

public class CombreNativePlugins : MonoBehaviour
{

	private static AndroidJavaObject combreContext;

	private static AndroidJavaObject combreNativePlugin = null;

	public static void InitNativePlugin ()
	{
		// Once the plugin object is cached, later calls do nothing, so calling this more than once
		// is harmless.
		if (combreNativePlugin == null) {
			using (AndroidJavaClass playerClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				combreContext = playerClass.GetStatic<AndroidJavaObject> ("currentActivity");
			}

			using (AndroidJavaClass nativePluginClass = new AndroidJavaClass ("com.appsaholic.Unity3d.combre.CombreUnityPlugin")) {
				if (nativePluginClass != null) {
					combreNativePlugin = nativePluginClass.CallStatic<AndroidJavaObject> ("getInstance");
					combreNativePlugin.Call ("setContext", combreContext);
				}
			}
		}
	}

	public static void InitCombreNative (string _key, string needDebug)
	{
		// A string array stored as object[] makes each argument arrive on the Java side as a
		// String.
		object[] parameters = new string[2] {_key, needDebug};
		combreNativePlugin.CallStatic ("InitCombreNative", parameters);
	}

	public static void ShowAdsCombreNative (string param)
	{
		object[] parameters = new string[1] {param};
		combreNativePlugin.CallStatic ("ShowAdsCombreNative", parameters);
	}

	public static void CheckIsCommercialBreakAvailable ()
	{
		combreNativePlugin.CallStatic ("CheckIsCommercialBreakAvailable");
	}

	public static void CheckCommercialBreakSDKAdBlock ()
	{
		combreNativePlugin.CallStatic ("CheckCommercialBreakSDKAdBlock");
	}

	public static void AlertDialog (string title, string message, bool isToast)
	{
		object[] parameters = new string[3] {title, message, (isToast ? "true" : "false")};
		combreNativePlugin.CallStatic ("AlertDialog", parameters);
	}
}
