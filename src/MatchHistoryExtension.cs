/// <summary>
/// Copies both team fields and both scores by plain assignment into a new MatchHistory, into a
/// caller-given one, or into a new derived T.
/// </summary>
public static class MatchHistoryExtension
{
    public static MatchHistory DeepClone(this MatchHistory from)
    {
        return new MatchHistory()
        {
            TeamA = from.TeamA,
            TeamB = from.TeamB,
            ScoreA = from.ScoreA,
            ScoreB = from.ScoreB
        };
    }

    /// <summary>
    /// Overwrites all four fields of to in place, so to must not be null.
    /// </summary>
    public static void DeepClone(this MatchHistory from, MatchHistory to)
    {
        to.TeamA = from.TeamA;
        to.TeamB = from.TeamB;
        to.ScoreA = from.ScoreA;
        to.ScoreB = from.ScoreB;
    }

    public static T Cast<T>(this MatchHistory from) where T : MatchHistory, new()
    {
        var to = new T();
        to.TeamA = from.TeamA;
        to.TeamB = from.TeamB;
        to.ScoreA = from.ScoreA;
        to.ScoreB = from.ScoreB;
        return to;
    }
}
