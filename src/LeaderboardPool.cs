/*
 * A scroll-rect pool of leaderboard rows; the base pool does all of the scroll handling.
 */
using UnityEngine.UI;

public class LeaderboardPool : ScrollRectElementBasePool<LeaderboardEntryGUI>
{
    public override void OnScroll(OptimizedVerticalScrollRect SRect)
    {
        base.OnScroll(SRect);
    }
}
