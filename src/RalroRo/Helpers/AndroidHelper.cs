/*
 * Wraps Unity's JNI bridge to call static Java methods: the UnityPlayer class, its current
 * activity and two classes in the extension package are each created on first access and cached in
 * a static field for later calls. Texture methods forward an id or a uuid and path, plus the
 * activity where needed, to FastTexture2D, and the dialog methods forward texts to NativeDialog.
 * The callback-name setters pass a GameObject name and method names to the Java side.
 * PermissionHelper holds Android permission names and gathers ten of them in one array.
 */
using UnityEngine;

namespace RalroRo.Helpers
{
	public static class AndroidHelper
	{
		public const string ExtensionPackageName = "com.calvidor.android";

		private static AndroidJavaClass s_UnityPlayer;
		public static AndroidJavaClass UnityPlayer {
			get {
				if(s_UnityPlayer == null)
				{
					s_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				}
				
				return s_UnityPlayer;
			}
		}
		
		private static AndroidJavaObject s_Activity;
		public static AndroidJavaObject Activity {
			get {
				if(s_Activity == null)
				{
					// The activity is read once from UnityPlayer's static currentActivity field
					// and then reused.
					s_Activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
				}
				
				return s_Activity;
			}
		}
		
		private static AndroidJavaClass s_FastTexture2D;
		public static AndroidJavaClass FastTexture2D {
			get {
				if(s_FastTexture2D == null)
				{
					// The Java class name is built by appending the class name to
					// ExtensionPackageName, so both classes must live in that package.
					s_FastTexture2D = new AndroidJavaClass(ExtensionPackageName + ".FastTexture2D");
				}
				
				return s_FastTexture2D;
			}
		}
		
		private static AndroidJavaClass s_NativeDialog;
		public static AndroidJavaClass NativeDialog {
			get {
				if(s_NativeDialog == null)
				{
					s_NativeDialog = new AndroidJavaClass(ExtensionPackageName + ".NativeDialog");
				}
				
				return s_NativeDialog;
			}
		}

		public static void Extension_SetTextureCallbackNames(string callbackObjectName, string notificationMethodName, string attachCallbackMethodName)
		{
			FastTexture2D.CallStatic("SetTextureCallbackNames", callbackObjectName, notificationMethodName, attachCallbackMethodName);
		}

		/// <summary>
		/// Async and sync loading differ only in the Java method called; both pass the same uuid
		/// and path with the current activity.
		/// </summary>
		public static void Extension_AsyncLoadTexture(string uuid, string path)
		{
			INTERNAL_Extension_AsyncLoadTexture(uuid, path, Activity);
		}

		private static void INTERNAL_Extension_AsyncLoadTexture(string uuid, string path, AndroidJavaObject activity)
		{
			FastTexture2D.CallStatic("AsyncLoadTexture", uuid, path, activity);
		}

		public static void Extension_LoadTexture(string uuid, string path)
		{
			INTERNAL_Extension_LoadTexture(uuid, path, Activity);
		}

		private static void INTERNAL_Extension_LoadTexture(string uuid, string path, AndroidJavaObject activity)
		{
			Debug.Log("Calling: INTERNAL_Extension_LoadTexture with params: " + uuid + " " + path);
            FastTexture2D.CallStatic("LoadTexture", uuid, path, activity);
        }

		internal static void Extension_AttachTexture(string result)
		{
			FastTexture2D.CallStatic("AttachTexture", result);
		}

		public static void Extension_CleanUpTexture(int id)
		{
			FastTexture2D.CallStatic("CleanUpTexture", id);
		}

		#region Native Dialog

		public static void NativeDialog_SetCallbackNames(string go, string method)
		{
			NativeDialog.CallStatic("SetCallbackNames", go, method);
		}

		public static void NativeDialog_Show(string title, string message, string yes, string no, string alt)
		{
			NativeDialog.CallStatic("Show", title, message, yes, no, alt);
		}

		#endregion
	}

	public class PermissionHelper
	{
    	public const string Internet = "android.permission.INTERNET";
		
		public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
		
		public const string WakeLock = "android.permission.WAKE_LOCK";

		public const string AccessWifiState = "android.permission.ACCESS_WIFI_STATE";

		public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
		
		public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
		public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
		
		public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";

		public const string Billing = "com.android.vending.BILLING";

		public const string CheckLicense = "com.android.vending.CHECK_LICENSE";
		
		/// <summary>
		/// Public, static and not readonly, so both its contents and the reference can be changed
		/// at run time; each constant above appears exactly once.
		/// </summary>
		public static string[] Permissions = new string[]{
			Internet,
			WriteExternalStorage,
			
			AccessWifiState,
			AccessNetworkState,
			
			AccessFineLocation,
			AccessCoarseLocation,
			
			ReadPhoneState,

			Billing,

			WakeLock,
			CheckLicense
		};
	}
}
