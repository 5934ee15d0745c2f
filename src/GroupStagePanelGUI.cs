/*
 * Fills one four-team group table from a tournament's team order and reports whether the player's
 * team is in it. HasMyTeam and Fill both walk the same four order slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class GroupStagePanelGUI : MonoBehaviour
{
    public GroupStageLineGUI[] Lines;
    public Text Title;

    /// <summary>
    /// The group covers tournament order slots groupIndex*4 through groupIndex*4+3, e.g. group 2
    /// covers slots 8 to 11.
    /// </summary>
    public bool HasMyTeam(int groupIndex, Tournament tournament)
    {
        bool has = false;
        for (var i = groupIndex * 4; i < (groupIndex + 1) * 4; i++)
        {
            var team = tournament.GetByOrder(i);
            // ORs over all four slots without stopping early, so every slot is looked up.
            has |= tournament.PlayerTeamIndex == team.ID;
        }
        Debug.Log("has: " + has);
        return has;
    }

    internal void Fill(int groupIndex, Tournament tournament)
    {
        int j = 0;
        for (var i = groupIndex * 4; i < (groupIndex + 1) * 4; i++)
        {
            var team = tournament.GetByOrder(i);
            // Lines needs at least four entries. Line j gets rank j and is highlighted when the
            // team ID equals PlayerTeamIndex.
            Lines[j].Fill(j, team, tournament.PlayerTeamIndex == team.ID);
            j++;
        }

        // Indices 0 to 5 map to titles A to F. Any other index leaves the title unchanged.
        switch (groupIndex)
        {
            case 0: Title.text = "GROUP A"; break;
            case 1: Title.text = "GROUP B"; break;
            case 2: Title.text = "GROUP C"; break;
            case 3: Title.text = "GROUP D"; break;
            case 4: Title.text = "GROUP E"; break;
            case 5: Title.text = "GROUP F"; break;
        }
    }
}
