/*
 * Leaderboard settings asset loaded from Resources, mapping a leaderboard name to the ID used on
 * the running platform. On the first GetLeaderboardId call, the entry list is indexed by name into
 * a dictionary.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class SocialSettings : ScriptableObject
{
    public const string SocialSettingsAssetName = "SocialSettingsAsset";
    private const string SocialSettingsPath = "Resources";
    private const string SocialSettingsAssetExtension = ".asset";

    private static SocialSettings instance;

    private Dictionary<string, SocialEntry> leaderboardDictionary;

    [SerializeField]
    public List<SocialEntry> LeaderBoards = new List<SocialEntry>();

    public void DirtyEditor()
    {
       
    }

    public static SocialSettings Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Resources.Load(SocialSettingsAssetName) as SocialSettings;
                // Falls back to a new in-memory instance when no asset of this type is found; that
                // instance is cached as well, so the load is not retried.
                if (instance == null)
                {
                    instance = ScriptableObject.CreateInstance<SocialSettings>();
                }
            }

            return instance;
        }
    }

    [System.Serializable]
    public class SocialEntry
    {
        public string Name;
		public string IPhoneID;
		public string GoogleID;
		public string AmazonID;
		public string FacebookObjectURL;
	}

    public string GetLeaderboardId(string leaderboardName)
    {
        // The dictionary is built only once, so later edits to LeaderBoards are not seen; Add
        // throws on a duplicate or null Name.
        if (this.leaderboardDictionary == null)
        {
            Debug.Log("Starting leaderboard dictionary initialization!");
            this.leaderboardDictionary = new Dictionary<string, SocialEntry>();
            for (int i = 0; i < this.LeaderBoards.Count; i++)
            {
                this.leaderboardDictionary.Add(this.LeaderBoards[i].Name, this.LeaderBoards[i]);
            }
        }
        // The platform's ID of the named leaderboard, or null when there is no such leaderboard.
        SocialEntry entry;
        if (!this.leaderboardDictionary.TryGetValue(leaderboardName, out entry))
            return null;
        // Only iPhone players get IPhoneID; every other platform, the editor included, gets
        // GoogleID.
        return Application.platform == RuntimePlatform.IPhonePlayer ? entry.IPhoneID : entry.GoogleID;
    }
}
