/// <summary>
/// Builds a new TeamStat from the given one's six listed fields; any other member is left as the
/// TeamStat constructor sets it.
/// </summary>
public static class TeamStatExtension
{
    public static TeamStat DeepClone(this TeamStat from)
    {
        return new TeamStat()
        {
            TeamID = from.TeamID,
            Played = from.Played,
            Wins = from.Wins,
            Goals = from.Goals,
            CardsCollected = from.CardsCollected,
            TrophiesWon = from.TrophiesWon
        };
    }
}
