/*
 * Holds the player's saved profile, serialized by protobuf-net, and exposes it through a lazily
 * loaded static instance. StorageManager supplies the object. OnCreateNew fills defaults for a
 * fresh profile, and OnInvalidate drops the cached instance so the next Instance access reloads
 * it. Coins wraps SerializedCoins and raises OnCoinsChanged, and TeamStats builds per-team entries
 * on first use. GameParametersBasedOnSelection turns the enemy team's parameters and the stored
 * skill levels into match settings.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class StrikerData : IOnCreateNew, IOnInvalidate
{
    private static StrikerData instance;
    /// <summary>
    /// The ProtoMember numbers identify each field in saved data, so renumbering or reusing one
    /// would misread existing saves.
    /// </summary>
    [ProtoMember(8)]
    public List<GameStat> Stats = new List<GameStat>();
    [ProtoMember(1)]
    public int BallIndex;
    [ProtoMember(2)]
    public int PlayerTeamIndex;
    [ProtoMember(3)]
    public int EnemyTeamIndex;
    [ProtoMember(4)]
    public bool SoundEnabled;
    [ProtoMember(5)]
    public bool MusicEnabled;
    [ProtoMember(6)]
    public int SerializedCoins;
    [ProtoMember(9)]
    public float FollowSpeed;
    [ProtoMember(10)]
    public int ReactionSkillLevel;
    [ProtoMember(11)]
    public int GoalKeeperSkillLevel;
    [ProtoMember(12)]
    public int ObjectSpawnSkillLevel;
    [ProtoMember(13)]
    public Tournament Tournament;
    [ProtoMember(15)]
    public Tournament QuickTournament;
    [ProtoMember(16)]
    public List<TeamStat> teamStats;
    [ProtoMember(17)]
    public bool AdFree;

    [ProtoMember(18)]
    public HashSet<string> CompletedAchievements = new HashSet<string>();

    [ProtoMember(19)]
    public Dictionary<int, int> AchievementTypeCount = new Dictionary<int, int>();

    /// <summary>
    /// Starts with an empty handler so the Coins setter can raise it without a null check.
    /// </summary>
    public event Action<int> OnCoinsChanged = a => { };

    #region Instance

    public static StrikerData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = StorageManager.Data<StrikerData>();
            }
            return instance;
        }
    }

    #endregion

    #region Methods

    public int Coins
    {
        get
        {
            return SerializedCoins;
        }
        set
        {
            // Every assignment raises the event, even when the value is unchanged.
            SerializedCoins = value;
            OnCoinsChanged(value);
        }
    }

    public List<TeamStat> TeamStats
    {
        get
        {
            // Built once with one entry per catalog team, IDs matching list positions: three teams
            // give IDs 0, 1 and 2.
            if (teamStats == null)
            {
                teamStats = new List<TeamStat>();
                for (int i = 0; i < TeamCatalog.Instance.Teams.Count; i++)
                {
                    teamStats.Add(new TeamStat { TeamID = i });
                }
            }
            return teamStats;
        }
    }

    public static void Save()
    {
        StorageManager.Save<StrikerData>(true);
    }

    #endregion

    /// <summary>
    /// The stored data was replaced or cleared, so the next access loads it again.
    /// </summary>
    public void OnInvalidate()
    {
        instance = null;
    }

    public void OnCreateNew()
    {
        FollowSpeed = 15;

        // A random team is the fallback. The first team whose DefaultLanguage matches the system
        // language replaces it, so a French system picks the first French team.
        int team = TeamCatalog.Instance.Teams.RandomIndex();

        if (Application.systemLanguage != SystemLanguage.Unknown)
        {
            int idx = TeamCatalog.Instance.Teams.FindIndex(p => p.DefaultLanguage == Application.systemLanguage);
            if (idx > -1)
            {
                team = idx;
            }
        }

        PlayerTeamIndex = team;
        EnemyTeamIndex = TeamCatalog.Instance.Teams.RandomIndex();

        // Set through the property, so OnCoinsChanged fires for the starting balance.
        Coins = 1000;
        SoundEnabled = true;
        MusicEnabled = true;
    }

    public static TeamClassParameters GameParametersBasedOnSelection
    {
        get
        {
            StrikerSettings settings = StrikerSettings.Instance;
            StrikerData data = Instance;
            var enemParams = TeamCatalog.EnemyTeam.ClassDefinition.Parameters;
            // Each enemy value is multiplied by the modifier at the player's skill level, so the
            // skill levels must be valid indexes into those lists. Example: ReactionTime 0.5 with
            // a level modifier of 0.8 gives 0.4.
            return new TeamClassParameters
            {
                ReactionTime = enemParams.ReactionTime * settings.PlayerReactionModifiers[data.ReactionSkillLevel].Modifier,
                GoalKeeperStrength = enemParams.GoalKeeperStrength * settings.PlayerGoalKeeperModifiers[data.GoalKeeperSkillLevel].Modifier,
                ObjectSpawnDelay = enemParams.ObjectSpawnDelay * settings.PlayerObjectSpawnDelayModifiers[data.ObjectSpawnSkillLevel].Modifier,
            };
        }
    }
}
