/*
 * Copies a TournamentTeam's record and group fields into a new team, into an existing team, or
 * into a new derived T, and gives each copy its own HistoryIDs list.
 */
using System.Collections.Generic;

public static class TournamentTeamExtension
{
    public static TournamentTeam DeepClone(this TournamentTeam from)
    {
        var to = new TournamentTeam();
        to.ID = from.ID;
        to.Played = from.Played;
        to.Won = from.Won;
        to.Drawn = from.Drawn;
        to.Lost = from.Lost;
        to.GF = from.GF;
        to.GA = from.GA;
        to.Points = from.Points;
        // HistoryIDs is rebuilt as a new list holding the same ints, so adding an ID to the copy
        // leaves the source's list unchanged; a null list stays null.
        if (from.HistoryIDs == null)
            to.HistoryIDs = null;
        else
            to.HistoryIDs = new System.Collections.Generic.List<int>(from.HistoryIDs);
        to.GroupId = from.GroupId;
        return to;
    }

    public static void DeepClone(this TournamentTeam from, TournamentTeam to)
    {
        // Overwrites every copied field of to in place, including replacing its HistoryIDs list
        // object.
        to.ID = from.ID;
        to.Played = from.Played;
        to.Won = from.Won;
        to.Drawn = from.Drawn;
        to.Lost = from.Lost;
        to.GF = from.GF;
        to.GA = from.GA;
        to.Points = from.Points;
        if (from.HistoryIDs == null)
            to.HistoryIDs = null;
        else
            to.HistoryIDs = new System.Collections.Generic.List<int>(from.HistoryIDs);
        to.GroupId = from.GroupId;
    }

    public static T Cast<T>(this TournamentTeam from) where T : TournamentTeam, new()
    {
        // Members T adds beyond TournamentTeam keep what new T() gives them.
        var to = new T();
        to.ID = from.ID;
        to.Played = from.Played;
        to.Won = from.Won;
        to.Drawn = from.Drawn;
        to.Lost = from.Lost;
        to.GF = from.GF;
        to.GA = from.GA;
        to.Points = from.Points;
        if (from.HistoryIDs == null)
            to.HistoryIDs = null;
        else
            to.HistoryIDs = new System.Collections.Generic.List<int>(from.HistoryIDs);
        to.GroupId = from.GroupId;
        return to;
    }
}
