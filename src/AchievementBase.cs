/*
 * Declares static per-category achievement counters and completed achievement IDs as properties
 * with private setters; RalroRo.Achievement declares same-named statics backed by StrikerData that
 * hide these.
 */
using System.Collections.Generic;

public class AchievementBase
{
    public static Dictionary<int, int> AchievementTypeCount { get; private set; }

    public static HashSet<string> CompletedAchievements { get; private set; }
}
