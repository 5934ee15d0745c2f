/*
 * Renders one knockout pairing with two flags, two goal counts and a highlight, all set by a
 * single Setup call from a Tournament and an optional KnockoutHistory. With no history it shows a
 * placeholder slot. Otherwise scores come from the tournament's history record and flags from the
 * two teams' entries.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KnockOutPanel : RalroRoBehaviour
{
    public RalroRoBundleObject EmptyFlag;

    [HierarchyResolve]
    public RuntimeRawImage Flag1;

    public RuntimeRawImage Flag2;
    [HierarchyResolve]
    public Text Goals1;

    public UnityEngine.UI.Text Goals2;

    [HierarchyResolveAttribute(Pattern = "Highlight", FilterType = HierarchyFilterTypeEnum.Name)]
    public RuntimeImage Hightlight;

    public void Setup(Tournament tournament, KnockoutHistory history)
    {
        if (history == null)
        {
            Goals1.text = "?";
            Goals2.text = "?";
            Flag1.textureObj = EmptyFlag;
            Flag2.textureObj = EmptyFlag;
            Flag1.color = new Color(0, 0, 0, 0.5f);
            Flag2.color = new Color(0, 0, 0, 0.5f);

            Hightlight.enabled = false;
            return;
        }

        var h = tournament.History[history.HistoryIndex];

        // Scores appear only once the match is finished. An unfinished match keeps the '?'
        // placeholders even though h has already been looked up.
        if (history.IsFinished)
        {
            Goals1.text = h.ScoreA.ToString();
            Goals2.text = h.ScoreB.ToString();
        }
        else
        {
            Goals1.text = "?";
            Goals2.text = "?";
        }

        Flag1.textureObj = tournament.Teams[history.TeamA].Entry.FlagBundleObject;
        Flag2.textureObj = tournament.Teams[history.TeamB].Entry.FlagBundleObject;
        // Resetting the tint to opaque white is needed because a panel last set up with no history
        // would otherwise keep its half-transparent black tint.
        Flag1.color = new Color(1, 1, 1, 1);
        Flag2.color = new Color(1, 1, 1, 1);
        // Team IDs are compared with PlayerTeamIndex, so the player's pairing is highlighted
        // whichever side the player is on.
        Hightlight.enabled = tournament.Teams[history.TeamA].ID == tournament.PlayerTeamIndex ||
            tournament.Teams[history.TeamB].ID == tournament.PlayerTeamIndex;
    }
}
