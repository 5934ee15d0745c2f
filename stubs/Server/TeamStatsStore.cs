// Stands in for the game server's leaderboard table: each team's stats, kept in memory while the
// server runs; a team never reported has zeros.
using System.Collections.Generic;

namespace Server
{
    public class TeamStatsStore
    {
        private readonly Dictionary<int, TeamStats> teams = new Dictionary<int, TeamStats>();

        /// <summary>Adds the reported counts to the team's stats; returns the new totals.</summary>
        public TeamStats Add(int team, int played, int wins, int draws, int loses)
        {
            lock (teams)
            {
                TeamStats stats;
                if (!teams.TryGetValue(team, out stats))
                {
                    stats = new TeamStats();
                    teams[team] = stats;
                }
                stats.Played += played;
                stats.Wins += wins;
                stats.Draws += draws;
                stats.Loses += loses;
                return Copy(stats);
            }
        }

        public TeamStats Get(int team)
        {
            lock (teams)
            {
                TeamStats stats;
                return teams.TryGetValue(team, out stats) ? Copy(stats) : new TeamStats();
            }
        }

        private static TeamStats Copy(TeamStats stats)
        {
            return new TeamStats { Played = stats.Played, Wins = stats.Wins, Draws = stats.Draws, Loses = stats.Loses };
        }
    }
}
