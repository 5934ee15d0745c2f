// Stands in for the game server's stored row of one team on the leaderboard.
namespace Server
{
    public class TeamStats
    {
        public int Played;
        public int Wins;
        public int Draws;
        public int Loses;

        public override string ToString()
        {
            return "played " + Played + ", wins " + Wins + ", draws " + Draws + ", loses " + Loses;
        }
    }
}
