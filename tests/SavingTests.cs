/*
 * Checks StorageManager round trips. A JSON-saved SyncableObject follows each JsonIgnore mode and
 * gets the save time stamp. StrikerData is saved and loaded back equal, and its copies are deep. A
 * file that can't be read gives a fresh player, and pausing writes the unsent crash report. Every
 * test starts after ClearAll, and the later ClearAll calls drop the in-memory objects, so Data has
 * to read back what was written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RalroRo.Helpers;
using UnityEngine;
using Xunit;

public class SavingTests : GameTest
{
    /// <summary>
    /// One plain field, plus one field for each of the four JsonIgnore modes used here.
    /// </summary>
    [Serializable]
    public class SavedProbe : SyncableObject
    {
        public int Kept;
        [JsonIgnore(JsonIgnoreWhen.Always)] public int Hidden;
        [JsonIgnore(JsonIgnoreWhen.Serializing)] public int NotWritten;
        [JsonIgnore(JsonIgnoreWhen.Deserializing)] public int NotRead;
        [JsonIgnore(JsonIgnoreWhen.DefaultValue)] public string Optional;
    }

    /// <summary>
    /// xUnit builds a new instance for every test, so this clears stored objects before each one.
    /// </summary>
    public SavingTests()
    {
        StorageManager.ClearAll();
    }

    [Fact]
    public void JsonSavedSyncableObjectHonoursJsonIgnoreAndGetsATimeStamp()
    {
        StorageManager.Set(new SavedProbe { Kept = 1, Hidden = 2, NotWritten = 3, NotRead = 4 });

        // The file name is derived from the type and lies under the documents path.
        string file = StorageManager.GetFileName(typeof(SavedProbe));
        Assert.StartsWith(PathHelper.Documents, file);
        string json = File.ReadAllText(file);
        // A field ignored only on reading is still written, but it loads back as 0. Hidden and
        // NotWritten are left out of the file, and Optional is dropped because it stays null, its
        // default.
        Assert.Contains("\"NotRead\":4", json);
        Assert.DoesNotContain("Hidden", json);
        Assert.DoesNotContain("NotWritten", json);
        Assert.DoesNotContain("Optional", json);

        StorageManager.ClearAll();
        SavedProbe loaded = StorageManager.Data<SavedProbe>();
        Assert.Equal(1, loaded.Kept);
        Assert.Equal(0, loaded.NotRead);
        Assert.Equal(StorageManager.SaveTimeStamp, loaded.TimeStamp);
        // The stamp equals StorageManager.SaveTimeStamp and is exactly fourteen digits.
        Assert.Matches("^[0-9]{14}$", loaded.TimeStamp);
    }

    [Fact]
    public void PausingTheGameWritesTheUnsentCrashReport()
    {
        Boot();
        byte[] report = Encoding.UTF8.GetBytes("{\"message\":\"crash\"}");
        LogManagerData.Instance.PreviousMessage = report;

        // The report is set before the pause is broadcast, and it must still be there after
        // ClearAll, so it only survives if the pause handler saved it.
        Engine.Broadcast("OnApplicationPause", true);

        StorageManager.ClearAll();
        Assert.Equal(report, LogManagerData.Instance.PreviousMessage);
    }

    [Fact]
    public void StrikerDataSavesAndLoadsBackEqualThroughProtoSerializer()
    {
        // Fills scalar fields, a list of team stats, a nested tournament with arrays and lists,
        // game stats, achievements and a count map, so each kind of member goes through the save.
        StrikerData data = new StrikerData { PlayerTeamIndex = 3, EnemyTeamIndex = 7, ReactionSkillLevel = 2, AdFree = true };
        data.Coins = 1234;
        data.teamStats = new List<TeamStat> { new TeamStat { TeamID = 0, Played = 3, Wins = 2, Goals = 7 }, new TeamStat { TeamID = 1 } };
        data.Tournament = new Tournament
        {
            PlayerTeamIndex = 3,
            Phase = 1,
            Teams = new[] { new TournamentTeam { ID = 3, Played = 1, Won = 1, GF = 2, Points = 3, HistoryIDs = { 0 } } },
            History = { new MatchHistory { TeamA = 3, TeamB = 9, ScoreA = 2 } },
            GroupHierarchy = new[] { 0, 1, 2, 3 }
        };
        data.Stats.Add(new GameStat { PlayerGoals = 3, EnemyGoals = 1, Points = 30, Duration = 90.5f });
        data.CompletedAchievements.Add("FirstGoal");
        data.AchievementTypeCount[258] = 4;

        StorageManager.Set(data);
        StorageManager.ClearAll();
        StrikerData loaded = StorageManager.Data<StrikerData>();

        Assert.NotSame(data, loaded);
        // The loaded object is a new instance, so equality is judged by comparing the JsonUtility
        // output of both.
        Assert.Equal(JsonUtility.ToJson(data), JsonUtility.ToJson(loaded));
    }

    [Fact]
    public void RateHelperWhoseFileIsTwoBytesLoadsItsCount()
    {
        // The file's raw bytes are written directly, and loading them must give an event count of
        // 3.
        File.WriteAllBytes(StorageManager.GetFileName(typeof(RateHelper)), new byte[] { 0x10, 3 });

        Assert.Equal(3, StorageManager.Data<RateHelper>().CurrentEventCount);
    }

    [Fact]
    public void StrikerDataCopiesKeepTheAchievementsAndTeamStats()
    {
        StrikerData data = new StrikerData { PlayerTeamIndex = 3, teamStats = new List<TeamStat> { new TeamStat { TeamID = 2, Wins = 4 } } };
        data.CompletedAchievements.Add("first_goal");
        data.AchievementTypeCount[1] = 5;
        StrikerData into = new StrikerData();
        // Three ways of copying: DeepClone into an existing object, DeepClone returning a new one,
        // and Cast.
        data.DeepClone(into);

        foreach (StrikerData copy in new[] { data.DeepClone(), into, data.Cast<StrikerData>() })
        {
            Assert.Equal(new[] { "first_goal" }, copy.CompletedAchievements);
            Assert.Equal(5, copy.AchievementTypeCount[1]);
            Assert.Equal((2, 4), (copy.teamStats[0].TeamID, copy.teamStats[0].Wins));
            // Each copy is changed after its checks. Since the source still has 4 wins and a
            // single achievement after all three, no copy shares those lists with it.
            copy.teamStats[0].Wins++;
            copy.CompletedAchievements.Add("copy only");
        }
        Assert.Equal(4, data.teamStats[0].Wins);
        Assert.Single(data.CompletedAchievements);
    }

    [Fact]
    public void CorruptStrikerDataFileGivesAFreshPlayer()
    {
        List<TeamEntry> catalog = TeamCatalog.Instance.Teams;
        // Of three catalogue entries only index 1 defaults to Hungarian, so with the system
        // language set to Hungarian a fresh player gets team index 1.
        TeamCatalog.Instance.Teams = new List<TeamEntry> { new TeamEntry(), new TeamEntry { DefaultLanguage = SystemLanguage.Hungarian }, new TeamEntry() };
        Application.systemLanguage = SystemLanguage.Hungarian;
        // These bytes don't deserialize, so the load falls back to a fresh player with 1000 coins
        // and sound on.
        File.WriteAllBytes(StorageManager.GetFileName(typeof(StrikerData)), new byte[] { 0xFF, 0xFF, 0xFF });

        StrikerData fresh = StorageManager.Data<StrikerData>();
        // The catalogue is put back before the asserts, so a failing assert can't leave the stub
        // list for later tests.
        TeamCatalog.Instance.Teams = catalog;

        Assert.Equal(1000, fresh.Coins);
        Assert.True(fresh.SoundEnabled);
        Assert.Equal(1, fresh.PlayerTeamIndex);
    }
}
