/// <summary>
/// Copies the four serialized GameStat fields into a new object, into an existing object, or into a
/// new instance of a derived type T.
/// </summary>
public static class GameStatExtension
{
    public static GameStat DeepClone(this GameStat from)
    {
        return new GameStat()
        {
            PlayerGoals = from.PlayerGoals,
            EnemyGoals = from.EnemyGoals,
            Points = from.Points,
            Duration = from.Duration
        };
    }

    public static void DeepClone(this GameStat from, GameStat to)
    {
        to.PlayerGoals = from.PlayerGoals;
        to.EnemyGoals = from.EnemyGoals;
        to.Points = from.Points;
        to.Duration = from.Duration;
    }

    /// <summary>
    /// Only the base fields are set; anything T adds keeps the value new T() gives it.
    /// </summary>
    public static T Cast<T>(this GameStat from) where T : GameStat, new()
    {
        var to = new T();
        to.PlayerGoals = from.PlayerGoals;
        to.EnemyGoals = from.EnemyGoals;
        to.Points = from.Points;
        to.Duration = from.Duration;
        return to;
    }
}
