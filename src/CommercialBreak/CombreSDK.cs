/*
 * A MonoBehaviour singleton drives the Android Combre plugin through CombreNativePlugins. Each
 * request method, such as Init, ShowAds, isCommercialBreakAvailable or
 * setCommercialBreakSDKAdBlockCallback, first stores the caller's delegate in a field and then
 * makes the native call. Each NativeCall method takes a response string and invokes the matching
 * stored delegate, so its request must have run first, and a new request replaces the earlier
 * delegate. CombreExtentions turns the ShowAds dictionary into the JSON-like string sent to the
 * native side.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace CommercialBreak
{
	public class CombreSDK : MonoBehaviour
	{
		private static CombreSDK instance = null;

		public bool debugEnable = false;

		/// <summary>
		/// ShowAds serialises whatever keys the dictionary holds, so these names reach the native
		/// side only when the caller uses them as keys.
		/// </summary>
		[System.NonSerialized]
		public static readonly string kMaxAdsnKey = "max_ads";
		[System.NonSerialized]
		public static readonly string kCloseButtonKey = "close_button";
		[System.NonSerialized]
		public static readonly string kShowCountDownKey = "show_countdown_screen";

		private OnCommercialBreakSDKInit onCommercialBreakSDKInit = null;
		private OnCommercialBreakStart onCommercialBreakStart = null;
		private OnCommercialBreakAdStart onCommercialBreakAdStart = null;
		private OnCommercialBreakAdComplete onCommercialBreakAdComplete = null;
		private OnCommercialBreakComplete onCommercialBreakComplete = null;
		private OnCommercialBreakSDKIsAvailable onCommercialBreakSDKIsAvailable = null;
		private CheckCommercialBreakSDKAdBlock checkCommercialBreakSDKAdBlock = null;

		public static CombreSDK Instance {
			get
			{
				return instance;
			}
		}

		void Awake ()
		{
			// Runs before the duplicate check, so a second copy is also marked persistent and is
			// then destroyed just below.
			DontDestroyOnLoad (gameObject);

			// The first instance wins. A duplicate still reaches InitNativePlugin, but its null
			// guard makes that call do nothing.
			if (instance == null) {
				instance = this;
			} else if (instance != this) {
				Destroy (gameObject);
			}

			CombreNativePlugins.InitNativePlugin ();
		}

		void OnDestroy ()
		{
			// Only the registered instance clears the static field, so destroying a duplicate
			// leaves the singleton in place.
			if (instance == this)
				instance = null;
		}

		public void Init (string iOSKey, string androidKey, OnCommercialBreakSDKInit _onCommercialBreakSDKInit)
		{
			onCommercialBreakSDKInit = _onCommercialBreakSDKInit;

			// A null or empty Android key stops the call before native init. The callback stays
			// stored, and the dialog appears only when debugEnable is set.
			if (string.IsNullOrEmpty (androidKey)) {
				if (debugEnable)
					CombreNativePlugins.AlertDialog ("Combre Init", "Please Provide a key!!", false);
				return;
			}
			CombreNativePlugins.InitCombreNative (androidKey, debugEnable ? "true" : "false");
		}

		public void NativeCallOnCommercialBreakSDKInit (string response)
		{
			onCommercialBreakSDKInit (response);
		}

		public void ShowAds (Dictionary<string, string> param, OnCommercialBreakStart _onCommercialBreakStart, OnCommercialBreakAdStart _onCommercialBreakAdStart, OnCommercialBreakAdComplete _OnCommercialBreakAdComplete, OnCommercialBreakComplete _onCommercialBreakComplete)
		{
			onCommercialBreakStart = _onCommercialBreakStart;
			onCommercialBreakAdStart = _onCommercialBreakAdStart;
			onCommercialBreakAdComplete = _OnCommercialBreakAdComplete;
			onCommercialBreakComplete = _onCommercialBreakComplete;

			// Keys are quoted and values are written raw: max_ads "2" and show_countdown_screen
			// "true" give {"max_ads":2,"show_countdown_screen":true}, and an empty dictionary
			// gives {}.
			string Key = param.ToDebugString ();
			CombreNativePlugins.ShowAdsCombreNative (Key);
		}

		public void NativeCallOnCommercialBreakStart (string response)
		{
			onCommercialBreakStart (response);
		}

		public void NativeCallOnCommercialBreakAdStart (string response)
		{
			onCommercialBreakAdStart (response);
		}

		public void NativeCallOnCommercialBreakAdComplete (string response)
		{
			onCommercialBreakAdComplete (response);
		}

		public void NativeCallOnCommercialBreakComplete (string response)
		{
			// Expects "max-success", so "3-2" gives maxAds 3 and successAds 2. A missing dash
			// throws IndexOutOfRangeException, and non-numeric parts make int.Parse throw.
			string[] res = response.Split ('-');
			onCommercialBreakComplete (int.Parse (res [0]), int.Parse (res [1]));
		}

		public void isCommercialBreakAvailable (OnCommercialBreakSDKIsAvailable _onCommercialBreakSDKIsAvailable)
		{
			onCommercialBreakSDKIsAvailable = _onCommercialBreakSDKIsAvailable;
			CombreNativePlugins.CheckIsCommercialBreakAvailable ();
		}

		public void NativeCallOnCommercialBreakSDKIsAvailable (string response)
		{
			onCommercialBreakSDKIsAvailable (response);
		}

		public void setCommercialBreakSDKAdBlockCallback (CheckCommercialBreakSDKAdBlock _checkCommercialBreakSDKAdBlock)
		{
			checkCommercialBreakSDKAdBlock = _checkCommercialBreakSDKAdBlock;
			CombreNativePlugins.CheckCommercialBreakSDKAdBlock ();
		}

		public void NativeCommercialBreakSDKAdBlockCallback (string response)
		{
			// The response string is not passed on, because this delegate takes no parameters.
			checkCommercialBreakSDKAdBlock ();
		}

		public delegate void OnCommercialBreakSDKInit (string response);

		public delegate void OnCommercialBreakStart (string response);

		public delegate void OnCommercialBreakAdStart (string response);

		public delegate void OnCommercialBreakAdComplete (string response);

		public delegate void OnCommercialBreakComplete (int maxAds, int successAds);

		public delegate void OnCommercialBreakSDKIsAvailable (string response);

		public delegate void CheckCommercialBreakSDKAdBlock ();
	}

	public static class CombreExtentions
	{
		/// <summary>
		/// Calls ToString on every value, so a null value throws NullReferenceException.
		/// </summary>
		public static string ToDebugString<TKey, TValue> (this Dictionary<TKey, TValue> dictionary)
		{
			return "{" + string.Join (",", dictionary.Select (kv => "\"" + kv.Key.ToString () + "\":" + kv.Value.ToString ()).ToArray ()) + "}";
		}
	}
}
