/*
 * Builds a leaderboard that fills in as entries arrive. The first time the panel becomes visible,
 * it connects every SRTLeaderboard entry to OnTeamUpdated and starts fetching each one. Each
 * update is placed into SortedList by wins and added as a scroll element, and then every rank and
 * container item is rewritten. The pool's Fill callback later binds visible rows through
 * EntryCopy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardGUI : MonoBehaviour, IPanelBecameVisible
{
    public LeaderboardPool LeaderboardPool;

    public List<SRTLeaderboardEntry> SortedList;
    public OptimizedVerticalScrollRect SRect;

    public void PanelBecameVisible()
    {
        // SortedList also serves as the "already initialised" flag, so later visibility events do
        // nothing.
        if (SortedList == null)
        {
            SRect.Setup();
            SRect.pools.Add(LeaderboardPool);

            SortedList = new List<SRTLeaderboardEntry>();

            LeaderboardPool.Fill = EntryCopy;
            for (int i = 0; i < SRTLeaderboard.Entries.Length; i++)
            {
                SRTLeaderboard.Entries[i].OnUpdated = OnTeamUpdated;
                SRTLeaderboard.Entries[i].Fetch();
            }

            SRect.Finish();
            SRect.Dragable = true;
        }
    }

    private void OnTeamUpdated(SRTLeaderboardEntry obj)
    {
        // Non-numeric win, draw and loss strings are replaced with "0", so the int.Parse calls
        // below cannot throw.
        int test;
        if (!int.TryParse(obj.Wins, out test))
            obj.Wins = "0";
        if (!int.TryParse(obj.Draws, out test))
            obj.Draws = "0";
        if (!int.TryParse(obj.Loses, out test))
            obj.Loses = "0";
        bool added = false;
        // The entry goes before the first item with strictly fewer wins, so equal counts keep
        // arrival order. For example, wins [5,3] plus a new 3 gives [5,3,3].
        for (int i = 0; i < SortedList.Count; i++)
        {
            var item = SortedList[i];

            if (int.Parse(obj.Wins) > int.Parse(item.Wins))
            {
                SortedList.Insert(i, obj);
                added = true;
                break;
            }
        }
        if (!added)
            SortedList.Add(obj);
        SRect.AddElement(obj, 0);

        // Ranks are renumbered after every insert because an insertion shifts every entry below
        // it. Container slot i is pointed at SortedList[i].
        for (int i = 0; i < SortedList.Count; i++)
        {
            SortedList[i].Rank = i + 1;
            SRect.Container[i].item = SortedList[i];
        }

        SRect.CalculateNeeds(true);
    }

    private void EntryCopy(ScrollRectItem item, ScrollRectElement element)
    {
        if (item.item != null)
            ((LeaderboardEntryGUI)element).Setup((SRTLeaderboardEntry)item.item);

    }
}
