/*
 * Shows one team's name, flag and saved statistics, and stores that team as the player's team in
 * StrikerData. TeamSelectorFlagPool calls Setup with the centered team after each scroll, so the
 * labels and PlayerTeamIndex follow the middle flag.
 */
using UnityEngine;
using UnityEngine.UI;


public class TeamCountyGUI : MonoBehaviour
{
    public Text            CountyName;
    public Text            GamesPlayed;
    public Text            TotalWins;
    public Text            TotalGoalsScored;
    public Text            CardsCollected;
    public Text            TrophiesWon;
    public RuntimeRawImage Flag;

    public OptimizedVerticalScrollRect TeamSelector;

    public void Setup(TeamEntry team)
    {
        int index = ScriptableObjectBase<TeamCatalog>.Instance.Teams.IndexOf(team);
        // A team not found in the catalog leaves every label and PlayerTeamIndex untouched.
        if (index < 0) return;

        CountyName.text = team.Name;

        StrikerData.Instance.PlayerTeamIndex = index;
        Flag.textureObj = team.FlagBundleObject;

        // Stats are stored by catalog index; a team past the end of the saved list keeps the
        // previous team's numbers on screen.
        if (StrikerData.Instance.TeamStats.Count > index)
        {
            TeamStat stat = StrikerData.Instance.TeamStats[index];
            GamesPlayed.text = stat.Played.ToString();
            TotalWins.text = stat.Wins.ToString();
            TotalGoalsScored.text = stat.Goals.ToString();
            TrophiesWon.text = stat.TrophiesWon.ToString();
        }
    }
}
