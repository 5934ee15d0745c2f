/*
 * Holds Game Center and Android store settings, plus editor mock values, and turns the serialized
 * leaderboard entries into a static lookup from logical ID to the ID for the platform the game
 * runs on. Leaderboards builds that lookup from Instance on first read and keeps it from then on.
 * Each ID is resolved through PlatformDependentEntry, which picks the iOS, Amazon or Google ID.
 */
using UnityEngine.SocialPlatforms.Impl;

using System.Collections.Generic;

public class GameCenterProxySettings : ProxySettingsBase<GameCenterProxySettings>
{
    public bool MockEditorAuthenticate;

    public string EditorUserName;

    public string EditorUserID;

    public bool EditorUnderage;

    public bool AutoSignIn;

    public string GooglePlayId;

    public string AmazonId;

    public AndroidPlatformEnum AndroidPlatform;

    public List<GameCenterLeaderboardEntry> LeaderboardEntries;

    #region private

    /// <summary>
    /// Null until Leaderboards is first read; later changes to LeaderboardEntries do not reach it.
    /// </summary>
    private static Dictionary<string, string> s_Leaderboards;

    #endregion


    public static Dictionary<string, string> Leaderboards
    {
        get
        {
            if (s_Leaderboards == null)
            {
                s_Leaderboards = new Dictionary<string, string>();
                for (int i = 0; i < Instance.LeaderboardEntries.Count; i++)
                {
                    // Dictionary.Add throws on a repeated ID, so each entry's ID must be unique;
                    // the platform ID is fixed here once.
                    s_Leaderboards.Add(Instance.LeaderboardEntries[i].ID,
                        Instance.LeaderboardEntries[i].PlatformDependentID);
                }
            }
            return s_Leaderboards;
        }
    }
}

[System.Serializable]
public class PlatformDependentEntry
{
    public string ID;

    public string IPhoneID;

    public string GoogleID;

    public string AmazonID;

    /// <summary>
    /// The ID of the platform the game runs on: IPhoneID on iOS, else AmazonID or GoogleID by the
    /// Android store of the settings.
    /// </summary>
    public string PlatformDependentID
    {
        get
        {
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
                return IPhoneID;
            return GameCenterProxySettings.Instance.AndroidPlatform == AndroidPlatformEnum.Amazon ? AmazonID : GoogleID;
        }
    }
}

[System.Serializable]
public class GameCenterLeaderboardEntry : PlatformDependentEntry
{
}
