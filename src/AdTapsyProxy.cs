/*
 * Wraps the AdTapsy plugin in static calls. Before the first scene loads, and only if the settings
 * allow it, it creates a persistent GameObject carrying the AdTapsy component, starts the Android
 * session and hooks two reward delegates. ShowRewardedVideo stores the caller's callbacks in
 * static fields, which those hooked delegates read when AdTapsy reports an outcome. The other
 * members pass straight through to AdTapsy.
 */
using UnityEngine;

using System;

public static class AdTapsyProxy
{
	/// <summary>
	/// Set by the latest ShowRewardedVideo call and read only by the hooked delegates below, so
	/// each new call replaces the earlier callbacks.
	/// </summary>
	static Action<int> OnRewardedVideoSuccess = null;
	static Action OnRewardedVideoFailed = null;
	
	/// <summary>
	/// AdTapsy calls this through the hook set in InitializePlugin; it forwards the amount, or does
	/// nothing when no success callback is stored.
	/// </summary>
	private static readonly AdTapsy.ATDelegate OnRewardEarned = (int amount) => {
		if(OnRewardedVideoSuccess != null)
		{
			OnRewardedVideoSuccess(amount);
		}
	};

	/// <summary>
	/// The int AdTapsy passes is dropped, because the failure callback takes no arguments.
	/// </summary>
	private static readonly AdTapsy.ATDelegate OnAdSkipped = (int id) => {
		if(OnRewardedVideoFailed != null)
		{
			OnRewardedVideoFailed();
		}
	};

	//////////////////////////////////////////////
	// Automatically initializes plugin at launch
	//////////////////////////////////////////////
	[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
	public static void InitializePlugin()
	{
		if( AdTapsyProxySettings.Instance.Allowed )
		{
			GameObject adTapsyObject = new GameObject("AdTapsy");
			// Keeps the AdTapsy component alive across scene loads, so the hooks below stay in
			// force.
			UnityEngine.Object.DontDestroyOnLoad(adTapsyObject);
			adTapsyObject.AddComponent<AdTapsy>();

			AdTapsy.StartSessionAndroid(AdTapsyProxySettings.Instance.AndroidAppId);

			AdTapsy.OnRewardEarned = OnRewardEarned;
			AdTapsy.OnAdSkipped = OnAdSkipped;
		}
	}

    public static void SetTestMode(bool enabled, params string[] testDevices)
	{
        AdTapsy.SetTestMode(enabled, testDevices);
    }

    public static void ShowInterstitial()
	{
        AdTapsy.ShowInterstitial();
    }

	public static bool IsInterstitialReadyToShow
	{
		get
		{
			return AdTapsy.IsInterstitialReadyToShow();
		}
	}

    public static void ShowRewardedVideo(Action<int> onSuccess = null, Action onFail = null) {
        // Passing null here clears the callback, so a later reward or skip event is ignored.
        OnRewardedVideoSuccess = onSuccess;
        OnRewardedVideoFailed = onFail;

        AdTapsy.ShowRewardedVideo();
	}

	public static bool IsRewardedVideoReadyToShow
	{
		get
		{
			return AdTapsy.IsRewardedVideoReadyToShow();
		}
	}

    public static bool CloseAd() {
        return AdTapsy.CloseAd();
    }

	/// <summary>
    /// Param1 Amount
    /// </summary>
    public static void SetRewardedVideoAmount(int amount) 
	{
        AdTapsy.SetRewardedVideoAmount(amount);
    }

    public static void SetUserIdentifier(string userId) {
        AdTapsy.SetUserIdentifier(userId);
    }

	public static void SetRewardedVideoPrePopupEnabled(bool toShow) 
	{
        AdTapsy.SetRewardedVideoPrePopupEnabled(toShow);
    }

	public static void SetRewardedVideoPostPopupEnabled(bool toShow) 
	{
        AdTapsy.SetRewardedVideoPostPopupEnabled(toShow);
    }
}
