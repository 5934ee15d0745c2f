/*
 * Copies a StrikerData three ways: into a new instance, over an existing target, or into a new
 * instance of a derived type. The three methods copy the same fields in the same order. Plain
 * values are assigned, and Stats and teamStats are rebuilt with each non-null entry cloned through
 * its own DeepClone. The two tournaments are cloned only when present, and the achievement set and
 * count map are copied into new collections. The methods share no state, so any of them can be
 * called on its own.
 */
using System.Collections.Generic;

public static class StrikerDataExtension
{
    /// <summary>
    /// Stats is rebuilt with each entry cloned, so changing one copy's match results leaves the
    /// other unchanged. Null entries stay null.
    /// </summary>
    public static StrikerData DeepClone(this StrikerData from)
    {
        // Nothing checks the source for null, so a null source throws NullReferenceException at
        // the first field read.
        var to = new StrikerData();
        to.BallIndex = from.BallIndex;
        to.PlayerTeamIndex = from.PlayerTeamIndex;
        to.EnemyTeamIndex = from.EnemyTeamIndex;
        to.SoundEnabled = from.SoundEnabled;
        to.MusicEnabled = from.MusicEnabled;
        to.SerializedCoins = from.SerializedCoins;
        if (from.Stats == null)
            to.Stats = null;
        else
        {
            int len = from.Stats.Count;
            // The list is created with capacity equal to the source count, so adding, say, 5
            // entries into a list of capacity 5 never makes it grow.
            to.Stats = new System.Collections.Generic.List<GameStat>(len);
            for (int i = 0; i < len; i++)
            {
                to.Stats.Add(from.Stats[i] == null ? null : from.Stats[i].DeepClone());
            }
        }
        to.FollowSpeed = from.FollowSpeed;
        to.ReactionSkillLevel = from.ReactionSkillLevel;
        to.GoalKeeperSkillLevel = from.GoalKeeperSkillLevel;
        to.ObjectSpawnSkillLevel = from.ObjectSpawnSkillLevel;
        // When the source tournament is null, the new object keeps whatever value its constructor
        // gives.
        if (from.Tournament != null)
            to.Tournament = from.Tournament.DeepClone();
        if (from.QuickTournament != null)
            to.QuickTournament = from.QuickTournament.DeepClone();
        // ConvertAll gives a new list of the same length and order, so for example [a, null]
        // becomes [clone of a, null], and the copy's team stats can change without touching the
        // source.
        to.teamStats = from.teamStats == null ? null : from.teamStats.ConvertAll(s => s == null ? null : s.DeepClone());
        // The new set and dictionary hold the same strings and int pairs, so adding an achievement
        // or raising a count on one side leaves the other unchanged.
        to.CompletedAchievements = from.CompletedAchievements == null ? null : new HashSet<string>(from.CompletedAchievements);
        to.AchievementTypeCount = from.AchievementTypeCount == null ? null : new Dictionary<int, int>(from.AchievementTypeCount);
        return to;
    }

    /// <summary>
    /// Overwrites the target in place. Stats is always replaced with a new list.
    /// </summary>
    public static void DeepClone(this StrikerData from, StrikerData to)
    {
        // The target must be non-null, because a null target throws here before any field is
        // written.
        to.BallIndex = from.BallIndex;
        to.PlayerTeamIndex = from.PlayerTeamIndex;
        to.EnemyTeamIndex = from.EnemyTeamIndex;
        to.SoundEnabled = from.SoundEnabled;
        to.MusicEnabled = from.MusicEnabled;
        to.SerializedCoins = from.SerializedCoins;
        if (from.Stats == null)
            to.Stats = null;
        else
        {
            int len = from.Stats.Count;
            to.Stats = new System.Collections.Generic.List<GameStat>(len);
            for (int i = 0; i < len; i++)
            {
                to.Stats.Add(from.Stats[i] == null ? null : from.Stats[i].DeepClone());
            }
        }
        to.FollowSpeed = from.FollowSpeed;
        to.ReactionSkillLevel = from.ReactionSkillLevel;
        to.GoalKeeperSkillLevel = from.GoalKeeperSkillLevel;
        to.ObjectSpawnSkillLevel = from.ObjectSpawnSkillLevel;
        // A null Tournament or QuickTournament in the source leaves the target's existing value
        // untouched instead of clearing it.
        if (from.Tournament != null)
            to.Tournament = from.Tournament.DeepClone();
        if (from.QuickTournament != null)
            to.QuickTournament = from.QuickTournament.DeepClone();
        // These three fields get new objects rather than being filled in, so any code still
        // holding the target's old list, set or dictionary keeps seeing the old contents.
        to.teamStats = from.teamStats == null ? null : from.teamStats.ConvertAll(s => s == null ? null : s.DeepClone());
        to.CompletedAchievements = from.CompletedAchievements == null ? null : new HashSet<string>(from.CompletedAchievements);
        to.AchievementTypeCount = from.AchievementTypeCount == null ? null : new Dictionary<int, int>(from.AchievementTypeCount);
    }

    /// <summary>
    /// Same copy as DeepClone, but into a new instance of a derived type T.
    /// </summary>
    public static T Cast<T>(this StrikerData from) where T : StrikerData, new()
    {
        // Only members declared on StrikerData are copied, so any members that T adds keep the
        // values its parameterless constructor gives.
        var to = new T();
        to.BallIndex = from.BallIndex;
        to.PlayerTeamIndex = from.PlayerTeamIndex;
        to.EnemyTeamIndex = from.EnemyTeamIndex;
        to.SoundEnabled = from.SoundEnabled;
        to.MusicEnabled = from.MusicEnabled;
        to.SerializedCoins = from.SerializedCoins;
        if (from.Stats == null)
            to.Stats = null;
        else
        {
            int len = from.Stats.Count;
            to.Stats = new System.Collections.Generic.List<GameStat>(len);
            for (int i = 0; i < len; i++)
            {
                to.Stats.Add(from.Stats[i] == null ? null : from.Stats[i].DeepClone());
            }
        }
        to.FollowSpeed = from.FollowSpeed;
        to.ReactionSkillLevel = from.ReactionSkillLevel;
        to.GoalKeeperSkillLevel = from.GoalKeeperSkillLevel;
        to.ObjectSpawnSkillLevel = from.ObjectSpawnSkillLevel;
        // As in DeepClone, a null source tournament leaves the value set by T's constructor.
        if (from.Tournament != null)
            to.Tournament = from.Tournament.DeepClone();
        if (from.QuickTournament != null)
            to.QuickTournament = from.QuickTournament.DeepClone();
        to.teamStats = from.teamStats == null ? null : from.teamStats.ConvertAll(s => s == null ? null : s.DeepClone());
        to.CompletedAchievements = from.CompletedAchievements == null ? null : new HashSet<string>(from.CompletedAchievements);
        to.AchievementTypeCount = from.AchievementTypeCount == null ? null : new Dictionary<int, int>(from.AchievementTypeCount);
        // The result is already typed as T, so callers need no cast.
        return to;
    }
}
