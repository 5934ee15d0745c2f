/*
 * Keeps leaderboard state in static members and builds request URLs by appending a crud.php
 * operation to URLHelper.BaseGamesURLWithBundle. TopPlayerDictionary maps an integer key to lists
 * of top-player reports, and Response holds a leaderboard response. Both events start with an
 * empty handler, so raising them needs no null check. A popup answered with false raises
 * OnLeaderBoardLoadCancelled.
 */
using UnityEngine;
using System;

using System.Collections.Generic;

public static class SRLeaderBoardManager
{
    public static Dictionary<int, List<SRTopPlayerReport>> TopPlayerDictionary = new Dictionary<int, List<SRTopPlayerReport>>();

    public static event Action OnLeaderBoardLoaded = () => { };
    public static event Action OnLeaderBoardLoadCancelled = () => { };

    public static SRLeaderBoardResponse Response;

    static string CurrentRequestURL;

    public static string GetLeaderBoardUrl()
    {
        return string.Format("{0}/crud.php?operation=GetSRLeaderBoard", URLHelper.BaseGamesURLWithBundle); 
    }

    public static string GetAddScoreUrl()
    {
        return string.Format("{0}/crud.php?operation=SRAddScore", URLHelper.BaseGamesURLWithBundle);
    }

    public static string GetAddUserUrl()
    {
        return string.Format("{0}/crud.php?operation=SRAddUser", URLHelper.BaseGamesURLWithBundle);
    }

    public static void LoadLeaderBoard()
    {
    }

    static void OnPopUpClick(bool l)
    {
        if (!l)
        {
            OnLeaderBoardLoadCancelled();
        }
    }

    public static void OnLeaderBoardResult(bool success, WWW result)
    {
    }

    public static void AddScore(SRScore score)
    {
    }
}
