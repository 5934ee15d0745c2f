/*
 * Pool for the flag elements of one team list: after each scroll it orders the flags by distance
 * from center, restyles them, and reports the nearest team to the name label, stats, country view
 * and OnTeamSelected listeners.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TeamSelectorFlagPool : ScrollRectElementBasePool<TeamSelectorFlagGUI>
{
    /// <summary>
    /// Starts with an empty handler, so raising it needs no null check.
    /// </summary>
    public event System.Action<TeamEntry> OnTeamSelected = a => { };

    public Text TeamName;

    public TeamStatsGUI Stats;
    public TeamCountyGUI Country;

    public override void OnScroll(OptimizedVerticalScrollRect SRect)
    {
        base.OnScroll(SRect);

        List<TeamSelectorFlagGUI> temp = Container.ToList();

        // Sorted on a copy, farthest first, so the centered flag ends last and gets the highest
        // sibling index; an empty container would make the last-index reads below throw.
        temp.Sort((i, j) => -i.DistanceToCenter.CompareTo(j.DistanceToCenter));

        for (int i = 0; i < temp.Count; i++)
        {
            temp[i].OnScroll(i);
        }

        if (TeamName)
        {
            TeamName.text = temp[temp.Count - 1].Team == null ? string.Empty : temp[temp.Count - 1].Team.Name;
        }
        if (Stats)
        {
            Stats.Setup(temp[temp.Count - 1].Team);
        }
        if (Country)
        {
            Country.Setup(temp[temp.Count - 1].Team);
        }
        OnTeamSelected(temp[temp.Count - 1].Team);
    }
}
