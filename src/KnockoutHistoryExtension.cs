/// <summary>
/// Copies TeamA, TeamB and HistoryIndex by plain assignment into a new KnockoutHistory, into an
/// existing one, or into a new derived T.
/// </summary>
public static class KnockoutHistoryExtension
{
    public static KnockoutHistory DeepClone(this KnockoutHistory from)
    {
        return new KnockoutHistory()
        {
            TeamA = from.TeamA,
            TeamB = from.TeamB,
            HistoryIndex = from.HistoryIndex
        };
    }

    public static void DeepClone(this KnockoutHistory from, KnockoutHistory to)
    {
        to.TeamA = from.TeamA;
        to.TeamB = from.TeamB;
        to.HistoryIndex = from.HistoryIndex;
    }

    /// <summary>
    /// Members that T adds beyond KnockoutHistory are left as its parameterless constructor sets
    /// them.
    /// </summary>
    public static T Cast<T>(this KnockoutHistory from) where T : KnockoutHistory, new()
    {
        var to = new T();
        to.TeamA = from.TeamA;
        to.TeamB = from.TeamB;
        to.HistoryIndex = from.HistoryIndex;
        return to;
    }
}
