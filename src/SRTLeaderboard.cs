/*
 * Keeps one lazily built statistics entry per team and reports match results to the server.
 * Entries is sized from the team catalog on first access and is never rebuilt afterwards. Each
 * Report call sends an add request counting one game played, with a 1 in exactly one of the win,
 * lose and draw counters.
 */
using UnityEngine;

public static class SRTLeaderboard
{
    static SRTLeaderboardEntry[] entries;
    public static SRTLeaderboardEntry[] Entries
    {
        get
        {
            if (entries == null)
            {
                entries = new SRTLeaderboardEntry[ScriptableObjectBase<TeamCatalog>.Instance.Teams.Count];
                for (int i = 0; i < entries.Length; i++)
                {
                    // Each entry's ID is its team index.
                    entries[i] = new SRTLeaderboardEntry() { ID = i };
                }
            }
            return entries;
        }
    }

    public static void Refresh()
    {
    }

    internal static void ReportWin(int TeamIndex)
    {
		Increase(TeamIndex, 1, 0, 0);
    }

    internal static void ReportLose(int TeamIndex)
    {
		Increase(TeamIndex, 0, 1, 0);
    }

    internal static void ReportDraw(int TeamIndex)
    {
		Increase(TeamIndex, 0, 0, 1);
    }

	static void Increase(int teamindex, int win, int lose, int draw)
	{
		byte[] id = WebSocketProxy.Encode(teamindex.ToString());
		byte[] play = WebSocketProxy.Encode(1.ToString());
		byte[] wins = WebSocketProxy.Encode(win.ToString());
		byte[] draws = WebSocketProxy.Encode(draw.ToString());
		byte[] loses = WebSocketProxy.Encode(lose.ToString());
		
		// The payload order is id, played, wins, draws, loses, which differs from Increase's
		// parameter order. A null callback means any reply is ignored.
		WebSocketProxy.Send(null, new byte[]{SRTLeaderboardEntry.MethodAdd}, new byte[][]{id, play, wins, draws, loses});
	}
}
