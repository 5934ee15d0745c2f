/*
 * A ScriptableObject asset that lists every achievement and turns gameplay events into achievement
 * progress. Consume adds a value to the shared counter for a category. It then reports and rewards
 * each listed achievement of that category that has just reached its target, and repeats the same
 * steps for the parent category. The counters and the completed-ID set live in StrikerData and are
 * reached through RalroRo.Achievement's static properties.
 */
using System.Collections.Generic;
using UnityEngine;

public class Achievements : ScriptableObjectBase<Achievements> {
// This is a list which contains all the achievements
// You have to manually add new entries to this
public List<RalroRo.Achievement> AchievementList = new List<RalroRo.Achievement>();

/// <summary>
/// Created once in the static constructor and used for every progress report.
/// </summary>
private static readonly RalroRo.AchievementsFactory factory;
    
static Achievements()
{
    factory = new AchievementsAndroidClient();
}

public static void Init()
{
	instance = Instance;
}

public static bool Contains(string ID)
{
    return RalroRo.Achievement.CompletedAchievements.Contains(ID);
}

/// <summary>
/// from is 4 ID
/// </summary>
public static void Consume(ID4 from, int value = 1)
{
    // The first event of a category starts its counter at zero before the value is added.
    if (!RalroRo.Achievement.AchievementTypeCount.ContainsKey((int)from))
		RalroRo.Achievement.AchievementTypeCount.Add((int)from, 0);

	RalroRo.Achievement.AchievementTypeCount[(int)from] += value;
	
    // Checks every listed achievement, so several achievements sharing one category, each with its
    // own target, can complete from the same event.
    for(int i = 0, imax = Instance.AchievementList.Count; i < imax; i++)
    {
        RalroRo.Achievement achievement = Instance.AchievementList[i];
        // CheckCompletition adds the ID to the completed set and returns false once it is there,
        // so each achievement is reported and rewarded at most once.
        if((ID4)achievement.ID4 == from && achievement.CheckCompletition())
        {
			// Completition is clamped to 0..1 and equals 1 here, so the factory receives 100.
			factory.Report(achievement, achievement.Completition * 100);
			OnFinishAchievement(achievement);
		}
    }

    // Recursion walks up the category chain, so a Hit_Nail event also counts toward Hit with the
    // same value.
    if (from.hasSuper)
        Consume(from.super, value);
}

static void OnFinishAchievement(RalroRo.Achievement achievement)
{
	// The reward is added to the saved coin total, which is written to storage at once.
	StrikerData.Instance.Coins += achievement.Reward;
	StrikerData.Save();
}

}
