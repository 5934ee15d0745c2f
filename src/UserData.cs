/*
 * Player profile loaded lazily from StorageManager and cached as a static singleton. Its fields
 * hold coins, sound settings, team choices, statistics, owned balls, end speeds and per-team score
 * totals, and members marked JsonIgnore are kept out of serialization. The static helpers all act
 * on the singleton: AddCoins goes through the Coins setter, which raises OnCoinChanged; AddResult
 * builds up goal statistics; AddEndSpeed stores scaled speeds. The two feed message properties
 * fill placeholders in the stored templates with team names, short names from Teams and the
 * current scores from Level. The constructor supplies defaults for a fresh profile.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UserData : SyncableObject
{
    /// <summary>
    /// Excluded from JSON so the cached singleton is not serialized as part of the profile.
    /// </summary>
    [JsonIgnore(JsonIgnoreWhen.Always)]
    static UserData instance;

    public string ActiveBall;

    public int coins;

    public bool SoundEnabled, MusicEnabled;

    public int MaxLives;

    public string EnemyTeam;

    public int FacebookCount, TotalGoals, TopScore, TwitterCount, Wins, WinsInARow;

    public string MyTeam;

    public bool FirstTutorial;

    /// <summary>
    /// Starts as {2}; AddEndSpeed appends scaled speeds.
    /// </summary>
    public List<float> EndSpeeds;

    public List<int> AvailableBalls;

    public Dictionary<string, string> IAPPackages = new Dictionary<string, string>();

    [JsonIgnore(JsonIgnoreWhen.Always)]
    public Action OnCoinChanged = delegate { };

    public string TwitterTemplate;

    public string FacebookTemplate;

    public string SelectedTeam;

    public Dictionary<string, int> CountryScores = new Dictionary<string, int>();


    /// <summary>
    /// Fresh profile defaults: random team from Teams, one life, balls 0 and 1 owned with "Classic
    /// Ball" active, sound and music on, tutorial pending, and the Facebook template copied from
    /// the Twitter one.
    /// </summary>
    public UserData()
    {
        MyTeam = Teams.RandomKey();
        MaxLives = 1;
        EndSpeeds = new List<float> { 2f };
        AvailableBalls = new List<int>() { 0, 1 };
        ActiveBall = "Classic Ball";
        SoundEnabled = true;
        MusicEnabled = true;
        FirstTutorial = true;
        TwitterTemplate = "{HomeName} {HomeHash} {HomeScore} - {AwayScore} {AwayHash} {AwayName} in #StrikerRush #WorldCup2014 \niOS: get.example/ios \nAndroid: get.example/android";
        FacebookTemplate = TwitterTemplate;
    }

    [JsonIgnore(JsonIgnoreWhen.Always)]
    public static UserData Instance
    {
        // The first access loads the data through StorageManager and caches it; later accesses
        // return the cached object.
        get { return instance = instance ?? StorageManager.Data<UserData>(); }
    }

    [JsonIgnore(JsonIgnoreWhen.Always)]
    public int Coins
    {
        get { return coins; }
        set
        {
            coins = value;
            // Fires the singleton's OnCoinChanged, not this object's, so setting Coins on any
            // UserData notifies Instance's subscribers.
            Instance.OnCoinChanged();
        }
    }

    [JsonIgnore(JsonIgnoreWhen.Always)]
    public static string FacebookFeedMessage
    {
        get
        {
            // Each placeholder is replaced with a team name, "#" plus that team's ShortName, or a
            // current Level score, so both MyTeam and EnemyTeam are needed.
            string s = Instance.FacebookTemplate;
            s = s.Replace("{HomeName}", Instance.MyTeam);
            s = s.Replace("{AwayName}", Instance.EnemyTeam);
            s = s.Replace("{HomeHash}", "#" + Teams.Get(Instance.MyTeam).ShortName);
            s = s.Replace("{AwayHash}", "#" + Teams.Get(Instance.EnemyTeam).ShortName);
            s = s.Replace("{HomeScore}", Level.PlayerScore.ToString());
            s = s.Replace("{AwayScore}", Level.EnemyScore.ToString());
            return s;
        }
    }

    [JsonIgnore(JsonIgnoreWhen.Always)]
    public static string TwitterFeedMessage
    {
        get
        {
            // Same substitution as FacebookFeedMessage, applied to the Twitter template.
            string s = Instance.TwitterTemplate;
            s = s.Replace("{HomeName}", Instance.MyTeam);
            s = s.Replace("{AwayName}", Instance.EnemyTeam);
            s = s.Replace("{HomeHash}", "#" + Teams.Get(Instance.MyTeam).ShortName);
            s = s.Replace("{AwayHash}", "#" + Teams.Get(Instance.EnemyTeam).ShortName);
            s = s.Replace("{HomeScore}", Level.PlayerScore.ToString());
            s = s.Replace("{AwayScore}", Level.EnemyScore.ToString());
            return s;
        }
    }

    public static float CalculateStartSpeed()
    {
        return 2f;
    }

    public static void AddEndSpeed(float speed)
    {
        // Halves the distance from 2: a speed of 4 is stored as 3, and 1 as 1.5.
        speed = (speed - 2f) / 2f + 2f;

        Debug.Log("speed added " + speed);

        Instance.EndSpeeds.Add(speed);
    }

    public static void AddBall(int id)
    {
        Instance.AvailableBalls.Add(id);
    }

    /// <summary>
    /// Acts on this object, unlike the static helpers, which go through Instance.
    /// </summary>
    public void AddLife()
    {
        MaxLives += 1;
    }

    public static void AddCoins(int i)
    {
        // Goes through Coins so OnCoinChanged fires; a negative i subtracts, with no lower limit.
        Instance.Coins += i;
    }

    public static void SetAdFree()
    {
        StorageManager.SaveAll();
        AdHandler.Hide();
    }

    /// <summary>
    /// Adds the score to MyTeam's running total, creating the entry on the first result, and to
    /// TotalGoals, and raises TopScore when beaten; scores of 3 then 1 give a total of 4 and a
    /// TopScore of 3.
    /// </summary>
    public static void AddResult(int playerScore)
    {
        if (Instance.CountryScores.ContainsKey(Instance.MyTeam))
            Instance.CountryScores[Instance.MyTeam] += playerScore;
        else
            Instance.CountryScores[Instance.MyTeam] = playerScore;
        Instance.TotalGoals += playerScore;
        Instance.TopScore = Math.Max(Instance.TopScore, playerScore);
    }
}
