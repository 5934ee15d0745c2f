using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// One leaderboard row; rows are pooled by the scroll rect and refilled as entries move.
/// </summary>
public class LeaderboardEntryGUI : ScrollRectElement
{
    public static Color highlighColor = new Color(1, 1, 0, 1);

    public static Color normalColor = new Color(0, 0, 0, 0.5f);

    [HierarchyResolve]
    public Text Rank;

    [HierarchyResolve]
    public RuntimeRawImage Flag;

    [HierarchyResolve]
    public Text Country;

    public Text Plays;

    [HierarchyResolve]
    public Text Wins;

    [HierarchyResolve]
    public Text Draws;

    [HierarchyResolve]
    public Text Loses;

    private bool LoadedData;

    /// <summary>
    /// The displayed rank comes from team.Rank; the teamId argument is only used to decide the
    /// highlight.
    /// </summary>
    public void Fill(int teamId, SRTLeaderboardEntry team)
    {

        Rank.text = team.Rank.ToString();
        Flag.textureObj = ScriptableObjectBase<TeamCatalog>.Instance.Teams[team.ID].FlagBundleObject;
        Country.text = ScriptableObjectBase<TeamCatalog>.Instance.Teams[team.ID].Name;
        // Setup passes the team ID, so a row is highlighted when its team ID equals the player's
        // team index.
        var highlight = teamId == StrikerData.Instance.PlayerTeamIndex;
        GetComponent<RuntimeImage>().color = highlight ? highlighColor : normalColor;
        // Until the entry has been fetched the stat columns stay blank, which keeps stale numbers
        // off recycled rows.
        if (team.Fetched)
        {
            Plays.text = team.Played.ToString();
            Wins.text = team.Wins.ToString();
            Draws.text = team.Draws.ToString();
            Loses.text = team.Loses.ToString();
        }
        else
        {
            Plays.text = string.Empty;
            Wins.text = string.Empty;
            Draws.text = string.Empty;
            Loses.text = string.Empty;
        }
    }

    internal void Setup(SRTLeaderboardEntry item)
    {
        Fill(item.ID, item);
    }
}
