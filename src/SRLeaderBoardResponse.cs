/*
 * Holds a leaderboard reply as two lists, country scores and top players, both starting empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class SRLeaderBoardResponse
{
    public List<SRCountryScoreReport> CountryScores = new List<SRCountryScoreReport>();
    public List<SRTopPlayerReport> TopPlayers = new List<SRTopPlayerReport>();
}
