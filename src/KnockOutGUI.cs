/*
 * Shows the knockout bracket of the tournament for the current play mode. Each round's panels are
 * set up from the matching KnockoutHierarchy array, or given nulls when that round doesn't exist
 * yet. The final also shows the winner's flag once that match is finished.
 */
using RalroRo;
using UnityEngine;
using UnityEngine.UI;

public class KnockOutGUI : RalroRoBehaviour, IPanelBecameVisible
{
    public KnockOutPanel[] Matches16;
    public KnockOutPanel[] Matches8;
    public KnockOutPanel[] Matches4;
    public KnockOutPanel FinalMatch;
    public RuntimeRawImage Winner;

    public void PanelBecameVisible()
    {
        // In any other mode nothing is filled, so the panels keep their earlier contents.
        switch (MainMenuScrollableGUI.CurrentMode)
        {
            case PlayModes.Tournament:
                Fill(StrikerData.Instance.Tournament);
                break;
            case PlayModes.QuickTournament:
                Fill(StrikerData.Instance.QuickTournament);
                break;
        }
    }

    void Fill(Tournament tournament)
    {
        if (tournament.KnockoutHierarchy16 != null)
        {
            // The loop is bounded by the tournament array, so Matches16 needs at least as many
            // panels. The same holds for the later rounds.
            for (int i = 0; i < tournament.KnockoutHierarchy16.Length; i++)
                Matches16[i].Setup(tournament, tournament.KnockoutHierarchy16[i]);
        }
        else
        {
            // Passing nulls gives each panel an empty match.
            for (int i = 0; i < Matches16.Length; i++)
                Matches16[i].Setup(null, null);
        }

        if (tournament.KnockoutHierarchy8 != null)
        {
            for (int i = 0; i < tournament.KnockoutHierarchy8.Length; i++)
                Matches8[i].Setup(tournament, tournament.KnockoutHierarchy8[i]);
        }
        else
        {
            for (int i = 0; i < Matches8.Length; i++)
                Matches8[i].Setup(null, null);
        }

        if (tournament.KnockoutHierarchy4 != null)
        {
            for (int i = 0; i < tournament.KnockoutHierarchy4.Length; i++)
                Matches4[i].Setup(tournament, tournament.KnockoutHierarchy4[i]);
        }
        else
        {
            for (int i = 0; i < Matches4.Length; i++)
                Matches4[i].Setup(null, null);
        }

        if (tournament.KnockoutHierarchy2 != null)
        {
            FinalMatch.Setup(tournament, tournament.KnockoutHierarchy2);

            // The winner comes from the History entry at HistoryIndex: ScoreA above ScoreB gives
            // TeamA's flag, and anything else gives TeamB's. For example, 2:1 shows A and 1:1
            // shows B.
            if (tournament.KnockoutHierarchy2.IsFinished)
            {
                Winner.enabled = true;
                var match = tournament.History[tournament.KnockoutHierarchy2.HistoryIndex];
                Winner.textureObj = match.ScoreA > match.ScoreB ? tournament.Teams[tournament.KnockoutHierarchy2.TeamA].Entry.FlagBundleObject : tournament.Teams[tournament.KnockoutHierarchy2.TeamB].Entry.FlagBundleObject;
            }
            else
            {
                Winner.enabled = false;
            }
        }
        else
        {
            FinalMatch.Setup(null, null);
            Winner.enabled = false;
        }
    }
}
