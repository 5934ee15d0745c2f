/*
 * Chooses between two rewarded video sources and shows interstitials. It keeps the pending reward
 * and success callback in static fields until an ad reports back. ShowVideoIfReady stores both
 * values and starts an ad. HandleShowResult or OnRewardEarned then route to AwardCoins, which adds
 * the coins and runs the callback from the confirmation popup. Each new request overwrites the
 * stored values.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public static class StrikerAds
{
    #region Fields

    private static int currentVideoReward;
    private static Action OnSuccess;

    private const string UNITY_ADS_SKIPABLE_KEY = "video";
    private const string UNITY_ADS_KEY = "rewardedVideoZone";

    /// <summary>
    /// Built once and reused for every Unity Ads show, so HandleShowResult receives each outcome.
    /// </summary>
    private static ShowOptions UnityVideoRewardCallback = new ShowOptions
    {
        resultCallback = HandleShowResult,
    };

    #endregion

    #region Properties

    public static bool IsVideoReadyToWatch
    {
        get
        {
            return AdTapsyProxy.IsRewardedVideoReadyToShow || Advertisement.IsReady(UNITY_ADS_KEY);

        }
    }

    public static bool IsInterstitalReadyToWatch
    {
        get { return AdTapsyProxy.IsInterstitialReadyToShow; }
    }

    #endregion

    #region Methods

    public static bool ShowVideoIfReady(Action onSuccess = null)
    {
        // Uses the reward of the first shop item as the amount.
        return ShowVideoIfReady(StrikerSettings.Instance.ShopItems[0].RewardInt, onSuccess);
    }

    public static bool ShowVideoIfReady(int reward, Action onSuccess = null)
    {
        bool shown = false;
        OnSuccess = onSuccess;
        currentVideoReward = reward;

        bool admobCondition = 70f.Percentage();
        bool unityVideoCondition = Advertisement.IsReady(UNITY_ADS_KEY);

        // AdTapsy is tried first when the 70 percentage check passes or Unity Ads has nothing
        // ready; if AdTapsy is not ready either, control falls through to Unity. Example: check
        // passes, AdTapsy not ready, Unity ready, so Unity plays.
        if (admobCondition || !unityVideoCondition)
        {
            if (AdTapsyProxy.IsRewardedVideoReadyToShow)
            {
                shown = true;
                AdTapsyProxy.ShowRewardedVideo(OnRewardEarned);
                return shown;
            }
        }

        if (unityVideoCondition)
        {
            shown = true;
            Advertisement.Show(UNITY_ADS_KEY, UnityVideoRewardCallback);
        }

        // False when neither source could show, in which case no reward callback follows.
        return shown;
    }

    static void HandleShowResult(ShowResult result)
    {
        // Skipped or failed views give nothing.
        if (result == ShowResult.Finished)
        {
            AwardCoins(currentVideoReward);
        }
    }

    public static void OnRewardEarned(int earned)
    {
        Debug.Log("Earned: " + earned + " Default: " + currentVideoReward);
        // The stored reward is granted; earned is only logged.
        AwardCoins(currentVideoReward);
    }

    static void AwardCoins(int amount)
    {
        PopUpGUI.Show(LanguageManager.Get("rewarded_video_title"), LanguageManager.GetFormat("rewarded_video_description", amount), () =>
        {
            // Runs only when the popup invokes this callback, so the coins and OnSuccess wait for
            // that action.
            StrikerData.Instance.Coins += amount;
            if (OnSuccess != null) OnSuccess();
        }, null, LanguageManager.Get("claim"), "No");
    }

    public static void ShowInterstitial()
    {
        // Ad-free players never see interstitials.
        if(StrikerData.Instance.AdFree) return;
        AdTapsyProxy.ShowInterstitial();
    }

    #endregion

}
