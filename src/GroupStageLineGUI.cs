/*
 * Fills one row of a group table from a TournamentTeam and colours its background to highlight the
 * player's team.
 */
using RalroRo;
using UnityEngine;
using UnityEngine.UI;

public class GroupStageLineGUI : RalroRoBehaviour
{
    [HierarchyResolve] public Text Rank;
    [HierarchyResolve] public RuntimeRawImage Flag;
    [HierarchyResolve] public Text Country;
    [HierarchyResolve(Pattern = "Played", FilterType = HierarchyFilterTypeEnum.Contains)] public Text Plays;
    [HierarchyResolve] public Text Wins;
    [HierarchyResolve] public Text Draws;
    [HierarchyResolve] public Text Loses;
    [HierarchyResolve(Pattern = "+/-", FilterType = HierarchyFilterTypeEnum.Contains)] public Text Diff;
    [HierarchyResolve] public Text GD;
    [HierarchyResolve(Pattern = "PTS", FilterType = HierarchyFilterTypeEnum.Contains)] public Text Points;

    /// <summary>
    /// Rows use translucent black normally and opaque yellow when highlighted.
    /// </summary>
    public static Color normalColor = new Color(0f, 0f, 0f, 0.5f);
    public static Color highlighColor = new Color(1f, 1f, 0f, 1f);

    public void Fill(int rank, TournamentTeam team, bool highlight = false)
    {
        // The rank argument is zero-based, so 0 is shown as "1".
        Rank.text = "" + (rank + 1);
        Flag.textureObj = team.Entry.FlagBundleObject;
        Country.text = team.Entry.Name;
        Plays.text = "" + team.Played;
        Wins.text = "" + team.Won;
        Draws.text = "" + team.Drawn;
        Loses.text = "" + team.Lost;
        // The field resolved by "+/-" is given GF, while GD goes to its own field.
        Diff.text = "" + team.GF;
        GD.text = "" + team.GD;
        Points.text = "" + team.Points;
        // The background colour is set on the RuntimeImage of this row's own object.
        GetComponent<RuntimeImage>().color = highlight ? highlighColor : normalColor;
    }
}
