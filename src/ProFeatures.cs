/*
 * Tracks the ad-free and pro flags and a timed pro period, all as static state. Awake reads the
 * permanent flags from PlayerPrefs or grants them when isPremium is already set. The timed period
 * is an end time, Availability, saved as a string when the component is disabled and parsed back
 * when it is enabled. While that time lies ahead, FixedUpdate shows a countdown in a child
 * GUIText. The string overload of StartProTime begins a period and sets isRewardReceived;
 * LookingForReward waits for that flag and then clears it.
 */
using System;
using System.Collections;
using UnityEngine;

public class ProFeatures : MonoBehaviour
{
    public static DateTime Availability;
    public static bool isAdFree;
    public static bool isPro;
    public static bool isRewardReceived;
    public static bool isPremium;
    public static GUIText text;
    public static ProFeatures instance = null;

    void Awake()
    {

        instance = this;
        // Requires a child named "Text" with a GUIText; the static text field is what FixedUpdate
        // writes to.
        text = transform.FindChild("Text").GetComponent<GUIText>();
        isAdFree = PlayerPrefs.GetInt("isAdFree") == 1 || isPremium ? true : false;
        isPro = PlayerPrefs.GetInt("isPro") == 1 || isPremium ? true : false;
    }

    void FixedUpdate()
    {
        if (Availability > DateTime.Now)
        {
            TimeSpan diff = Availability - DateTime.Now;
            // Example: 1 h 5 min 7 s left gives "Pro time: 1:5:07". Hours are dropped under one
            // hour, minutes are not padded, and seconds are padded to two digits.
            int time_hours = (int)diff.TotalHours;
            string time_minutes = diff.Minutes.ToString();
            int time_seconds = diff.Seconds;
            string time_seconds_s = time_seconds < 10 ? "0" + time_seconds.ToString() : time_seconds.ToString();
            ProFeatures.text.text = "Pro time: " + (time_hours > 0 ? time_hours.ToString() + ":" : string.Empty) + time_minutes + ":" + time_seconds_s;
        }
        else
        {
            ProFeatures.text.text = string.Empty;
        }
    }

    public static void StartProTime(int i)
    {
        // Sets the end time i minutes from now, replacing any running period instead of extending
        // it.
        Availability = DateTime.Now.AddMinutes(i);
    }

    void StartProTime(string s)
    {
        int i;
        // A non-numeric argument is ignored, and then the reward flag is not set either.
        if (int.TryParse(s, out i))
        {
            StartProTime(i);
            isRewardReceived = true;
        }
    }

    public static bool isProFeaturesActived()
    {
        // True for a permanent pro purchase or while a timed period is running.
        return isPro || Availability > DateTime.Now;
    }

    public static bool isProFeaturesTimeActived()
    {
        return Availability > DateTime.Now;
    }

    public static void BUYPROFINISH(string s)
    {
        switch (s)
        {
            // Unknown product codes change nothing; the new flags are not written to PlayerPrefs
            // here.
            case "IAP1": isAdFree = true; break;
            case "IAP2": isPro = true; break;
            case "IAP3": isAdFree = true; isPro = true; break;
        }
    }

    void OnDisable()
    {
        // Saved in the current culture's format and read back by DateTime.TryParse in OnEnable.
        PlayerPrefs.SetString("Availability", Availability.ToString());
    }

    void OnEnable()
    {
        // A missing or unparsable value leaves Availability at DateTime.MinValue, so no timed
        // period is active.
        DateTime.TryParse(PlayerPrefs.GetString("Availability"), out Availability);
    }

    private static System.Collections.Generic.Dictionary<string, int> co;
    public static IEnumerator LookingForReward()
    {
        int rewardTime = 0;
        // Polls once a second until the string StartProTime sets the flag, then resets it for the
        // next wait.
        while (isRewardReceived == false)
        {
            yield return new WaitForSeconds(1);
        }
        isRewardReceived = false;

    }
}
