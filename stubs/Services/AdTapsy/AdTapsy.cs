// Stand-in for the AdTapsy SDK: the AdTapsy component and its statics. Once the session has started, an interstitial
// and a rewarded video are always ready; a shown rewarded video plays to its end at once and OnRewardEarned hears
// the reward amount. Nothing leaves this machine.
using UnityEngine;

public class AdTapsy : MonoBehaviour
{
    public delegate void ATDelegate(int value);

    public static ATDelegate OnRewardEarned;
    public static ATDelegate OnAdSkipped;

    private static bool s_SessionStarted;
    private static int s_RewardAmount;

    public static void StartSessionAndroid(string appId)
    {
        s_SessionStarted = true;
        Debug.Log("[AdTapsy] session started for app " + appId);
    }

    public static void SetTestMode(bool enabled, string[] testDevices)
    {
        Debug.Log("[AdTapsy] test mode " + enabled + " for devices " + string.Join(", ", testDevices ?? new string[0]));
    }

    public static bool IsInterstitialReadyToShow()
    {
        return s_SessionStarted;
    }

    public static void ShowInterstitial()
    {
        Debug.Log(s_SessionStarted ? "[AdTapsy] interstitial shown and closed" : "[AdTapsy] no interstitial: the session has not started");
    }

    public static bool IsRewardedVideoReadyToShow()
    {
        return s_SessionStarted;
    }

    public static void ShowRewardedVideo()
    {
        if (!s_SessionStarted)
        {
            Debug.Log("[AdTapsy] no rewarded video: the session has not started");
            return;
        }
        Debug.Log("[AdTapsy] rewarded video shown to the end, reward " + s_RewardAmount);
        if (OnRewardEarned != null)
        {
            OnRewardEarned(s_RewardAmount);
        }
    }

    /// <summary>Closes the ad on screen; the stand-in's ads close when they end, so there is none.</summary>
    public static bool CloseAd()
    {
        return false;
    }

    public static void SetRewardedVideoAmount(int amount)
    {
        s_RewardAmount = amount;
    }

    public static void SetUserIdentifier(string userId)
    {
        Debug.Log("[AdTapsy] user " + userId);
    }

    public static void SetRewardedVideoPrePopupEnabled(bool toShow)
    {
        Debug.Log("[AdTapsy] pre-video pop-up " + (toShow ? "on" : "off"));
    }

    public static void SetRewardedVideoPostPopupEnabled(bool toShow)
    {
        Debug.Log("[AdTapsy] post-video pop-up " + (toShow ? "on" : "off"));
    }
}
