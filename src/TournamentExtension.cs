/*
 * Copies a Tournament's state and recurses into its teams, match history and knockout entries, so
 * the copy gets its own element objects rather than sharing the source's. Three entry points run
 * the same sequence: one builds a fresh Tournament, one writes into an existing target, and one
 * builds a new derived T. Each array field goes through the same three-way test. A null array
 * stays null, and an empty one becomes a new empty array. Otherwise the target array is reused
 * when its length already matches and reallocated when it does not. Elements are cloned through
 * the DeepClone extensions of TournamentTeam, MatchHistory and KnockoutHistory.
 */
using System;

public static class TournamentExtension
{
    /// <summary>
    /// Builds a fresh Tournament and fills it field by field; because to is new, any array it
    /// already holds comes only from how Tournament initializes itself.
    /// </summary>
    public static Tournament DeepClone(this Tournament from)
    {
        var to = new Tournament();
        to.IsClassic = from.IsClassic;
        to.IsQuickTournament = from.IsQuickTournament;
        to.PlayerTeamIndex = from.PlayerTeamIndex;
        // An empty source array is replaced by a new zero-length array rather than shared, so the
        // two tournaments never hold the same array instance.
        if (from.Teams == null)
            to.Teams = null;
        else if (from.Teams.Length == 0)
            to.Teams = new TournamentTeam[0];
        else
        {
            int toLen = from.Teams.Length;
            // The target array is reallocated only when it is missing or its length differs. For
            // example, a source of 16 teams against a target of 8 gets a new 16-slot array, while
            // a 16-slot target is reused.
            if (to.Teams == null || to.Teams.Length != toLen)
                to.Teams = new TournamentTeam[toLen];
            for (int i = 0; i < toLen; i++)
            {
                // Null source slots are skipped, so the matching target slot keeps whatever it
                // held before, which in a new array is null.
                if (from.Teams[i] != null)
                    to.Teams[i] = from.Teams[i].DeepClone();
            }
        }
        to.CacheReady = from.CacheReady;
        to.Phase = from.Phase;
        if (from.History == null)
            to.History = null;
        else
        {
            int len = from.History.Count;
            // History always gets a new list sized to the source count. Each entry is cloned
            // through MatchHistory.DeepClone, and null entries stay null so that indexes line up
            // with the source. For example, 3 entries with a null at index 1 give a list of 3 with
            // null at index 1.
            to.History = new System.Collections.Generic.List<MatchHistory>(len);
            for (int i = 0; i < len; i++)
            {
                to.History.Add(from.History[i] == null ? null : from.History[i].DeepClone());
            }
        }
        if (from.GroupHierarchy == null)
            to.GroupHierarchy = null;
        else if (from.GroupHierarchy.Length == 0)
            to.GroupHierarchy = new int[0];
        else
        {
            int toLen = from.GroupHierarchy.Length;
            if (to.GroupHierarchy == null || to.GroupHierarchy.Length != toLen)
                to.GroupHierarchy = new int[toLen];
            // A length of 35 takes the element loop, while 36 or more goes through Array.Copy;
            // both leave the same values in the target.
            if (toLen < 36)
            {
                // manual copy for small arrays for performance
                for (int i = 0; i < toLen; i++)
                {
                    to.GroupHierarchy[i] = from.GroupHierarchy[i];
                }
            }
            else
                Array.Copy(from.GroupHierarchy, to.GroupHierarchy, toLen);
        }
        // The three knockout arrays follow the same null, empty and reuse rules as Teams, cloning
        // each KnockoutHistory that is present.
        if (from.KnockoutHierarchy16 == null)
            to.KnockoutHierarchy16 = null;
        else if (from.KnockoutHierarchy16.Length == 0)
            to.KnockoutHierarchy16 = new KnockoutHistory[0];
        else
        {
            int toLen = from.KnockoutHierarchy16.Length;
            if (to.KnockoutHierarchy16 == null || to.KnockoutHierarchy16.Length != toLen)
                to.KnockoutHierarchy16 = new KnockoutHistory[toLen];
            for (int i = 0; i < toLen; i++)
            {
                if (from.KnockoutHierarchy16[i] != null)
                    to.KnockoutHierarchy16[i] = from.KnockoutHierarchy16[i].DeepClone();
            }
        }
        if (from.KnockoutHierarchy8 == null)
            to.KnockoutHierarchy8 = null;
        else if (from.KnockoutHierarchy8.Length == 0)
            to.KnockoutHierarchy8 = new KnockoutHistory[0];
        else
        {
            int toLen = from.KnockoutHierarchy8.Length;
            if (to.KnockoutHierarchy8 == null || to.KnockoutHierarchy8.Length != toLen)
                to.KnockoutHierarchy8 = new KnockoutHistory[toLen];
            for (int i = 0; i < toLen; i++)
            {
                if (from.KnockoutHierarchy8[i] != null)
                    to.KnockoutHierarchy8[i] = from.KnockoutHierarchy8[i].DeepClone();
            }
        }
        if (from.KnockoutHierarchy4 == null)
            to.KnockoutHierarchy4 = null;
        else if (from.KnockoutHierarchy4.Length == 0)
            to.KnockoutHierarchy4 = new KnockoutHistory[0];
        else
        {
            int toLen = from.KnockoutHierarchy4.Length;
            if (to.KnockoutHierarchy4 == null || to.KnockoutHierarchy4.Length != toLen)
                to.KnockoutHierarchy4 = new KnockoutHistory[toLen];
            for (int i = 0; i < toLen; i++)
            {
                if (from.KnockoutHierarchy4[i] != null)
                    to.KnockoutHierarchy4[i] = from.KnockoutHierarchy4[i].DeepClone();
            }
        }
        // KnockoutHierarchy2 is a single object, not an array. It is cloned only when set, and a
        // null source leaves the target field as it already was instead of clearing it.
        if (from.KnockoutHierarchy2 != null)
            to.KnockoutHierarchy2 = from.KnockoutHierarchy2.DeepClone();
        // Replacing or editing the cloned team, history and knockout objects does not affect the
        // source's objects.
        return to;
    }

    /// <summary>
    /// Writes from into an existing to, so the target keeps its identity for anyone already holding
    /// it; to must not be null.
    /// </summary>
    public static void DeepClone(this Tournament from, Tournament to)
    {
        to.IsClassic = from.IsClassic;
        to.IsQuickTournament = from.IsQuickTournament;
        to.PlayerTeamIndex = from.PlayerTeamIndex;
        if (from.Teams == null)
            to.Teams = null;
        else if (from.Teams.Length == 0)
            to.Teams = new TournamentTeam[0];
        else
        {
            int toLen = from.Teams.Length;
            // Here reuse matters: when to.Teams already has the source length, its array object is
            // kept and only filled, so existing references to that array see the new teams.
            if (to.Teams == null || to.Teams.Length != toLen)
                to.Teams = new TournamentTeam[toLen];
            for (int i = 0; i < toLen; i++)
            {
                // A null source slot is skipped, so a reused target array keeps its earlier team
                // at that index rather than being cleared.
                if (from.Teams[i] != null)
                    to.Teams[i] = from.Teams[i].DeepClone();
            }
        }
        to.CacheReady = from.CacheReady;
        to.Phase = from.Phase;
        if (from.History == null)
            to.History = null;
        else
        {
            int len = from.History.Count;
            // Unlike the arrays, History is always replaced with a new list, so a list previously
            // held by to is dropped, not refilled.
            to.History = new System.Collections.Generic.List<MatchHistory>(len);
            for (int i = 0; i < len; i++)
            {
                to.History.Add(from.History[i] == null ? null : from.History[i].DeepClone());
            }
        }
        if (from.GroupHierarchy == null)
            to.GroupHierarchy = null;
        else if (from.GroupHierarchy.Length == 0)
            to.GroupHierarchy = new int[0];
        else
        {
            int toLen = from.GroupHierarchy.Length;
            // A GroupHierarchy array of matching length is overwritten in place, so repeat copies
            // between same-size tournaments allocate nothing here.
            if (to.GroupHierarchy == null || to.GroupHierarchy.Length != toLen)
                to.GroupHierarchy = new int[toLen];
            if (toLen < 36)
            {
                // manual copy for small arrays for performance
                for (int i = 0; i < toLen; i++)
                {
                    to.GroupHierarchy[i] = from.GroupHierarchy[i];
                }
            }
            else
                Array.Copy(from.GroupHierarchy, to.GroupHierarchy, toLen);
        }
        if (from.KnockoutHierarchy16 == null)
            to.KnockoutHierarchy16 = null;
        else if (from.KnockoutHierarchy16.Length == 0)
            to.KnockoutHierarchy16 = new KnockoutHistory[0];
        else
        {
            int toLen = from.KnockoutHierarchy16.Length;
            // Each knockout array reuses a same-length target. For example, 8 entries copied into
            // an 8-slot target keep the array and put a fresh clone in each slot whose source is
            // not null.
            if (to.KnockoutHierarchy16 == null || to.KnockoutHierarchy16.Length != toLen)
                to.KnockoutHierarchy16 = new KnockoutHistory[toLen];
            for (int i = 0; i < toLen; i++)
            {
                if (from.KnockoutHierarchy16[i] != null)
                    to.KnockoutHierarchy16[i] = from.KnockoutHierarchy16[i].DeepClone();
            }
        }
        if (from.KnockoutHierarchy8 == null)
            to.KnockoutHierarchy8 = null;
        else if (from.KnockoutHierarchy8.Length == 0)
            to.KnockoutHierarchy8 = new KnockoutHistory[0];
        else
        {
            int toLen = from.KnockoutHierarchy8.Length;
            if (to.KnockoutHierarchy8 == null || to.KnockoutHierarchy8.Length != toLen)
                to.KnockoutHierarchy8 = new KnockoutHistory[toLen];
            for (int i = 0; i < toLen; i++)
            {
                if (from.KnockoutHierarchy8[i] != null)
                    to.KnockoutHierarchy8[i] = from.KnockoutHierarchy8[i].DeepClone();
            }
        }
        if (from.KnockoutHierarchy4 == null)
            to.KnockoutHierarchy4 = null;
        else if (from.KnockoutHierarchy4.Length == 0)
            to.KnockoutHierarchy4 = new KnockoutHistory[0];
        else
        {
            int toLen = from.KnockoutHierarchy4.Length;
            if (to.KnockoutHierarchy4 == null || to.KnockoutHierarchy4.Length != toLen)
                to.KnockoutHierarchy4 = new KnockoutHistory[toLen];
            for (int i = 0; i < toLen; i++)
            {
                if (from.KnockoutHierarchy4[i] != null)
                    to.KnockoutHierarchy4[i] = from.KnockoutHierarchy4[i].DeepClone();
            }
        }
        // A null source KnockoutHierarchy2 leaves the target's existing value in place, so after
        // this call the two may differ in that field.
        if (from.KnockoutHierarchy2 != null)
            to.KnockoutHierarchy2 = from.KnockoutHierarchy2.DeepClone();
    }

    /// <summary>
    /// Runs the same copy as the overloads above but into a new T; members T adds beyond Tournament
    /// keep what new T() gives them.
    /// </summary>
    public static T Cast<T>(this Tournament from) where T : Tournament, new()
    {
        var to = new T();
        to.IsClassic = from.IsClassic;
        to.IsQuickTournament = from.IsQuickTournament;
        to.PlayerTeamIndex = from.PlayerTeamIndex;
        if (from.Teams == null)
            to.Teams = null;
        else if (from.Teams.Length == 0)
            to.Teams = new TournamentTeam[0];
        else
        {
            int toLen = from.Teams.Length;
            // A T whose constructor already creates a Teams array of the source length has that
            // array reused and filled.
            if (to.Teams == null || to.Teams.Length != toLen)
                to.Teams = new TournamentTeam[toLen];
            for (int i = 0; i < toLen; i++)
            {
                if (from.Teams[i] != null)
                    to.Teams[i] = from.Teams[i].DeepClone();
            }
        }
        to.CacheReady = from.CacheReady;
        to.Phase = from.Phase;
        if (from.History == null)
            to.History = null;
        else
        {
            int len = from.History.Count;
            to.History = new System.Collections.Generic.List<MatchHistory>(len);
            for (int i = 0; i < len; i++)
            {
                // History entries are cloned as plain MatchHistory objects, whatever T is.
                to.History.Add(from.History[i] == null ? null : from.History[i].DeepClone());
            }
        }
        if (from.GroupHierarchy == null)
            to.GroupHierarchy = null;
        else if (from.GroupHierarchy.Length == 0)
            to.GroupHierarchy = new int[0];
        else
        {
            int toLen = from.GroupHierarchy.Length;
            if (to.GroupHierarchy == null || to.GroupHierarchy.Length != toLen)
                to.GroupHierarchy = new int[toLen];
            if (toLen < 36)
            {
                // manual copy for small arrays for performance
                for (int i = 0; i < toLen; i++)
                {
                    to.GroupHierarchy[i] = from.GroupHierarchy[i];
                }
            }
            else
                Array.Copy(from.GroupHierarchy, to.GroupHierarchy, toLen);
        }
        if (from.KnockoutHierarchy16 == null)
            to.KnockoutHierarchy16 = null;
        else if (from.KnockoutHierarchy16.Length == 0)
            to.KnockoutHierarchy16 = new KnockoutHistory[0];
        else
        {
            int toLen = from.KnockoutHierarchy16.Length;
            if (to.KnockoutHierarchy16 == null || to.KnockoutHierarchy16.Length != toLen)
                to.KnockoutHierarchy16 = new KnockoutHistory[toLen];
            for (int i = 0; i < toLen; i++)
            {
                if (from.KnockoutHierarchy16[i] != null)
                    to.KnockoutHierarchy16[i] = from.KnockoutHierarchy16[i].DeepClone();
            }
        }
        if (from.KnockoutHierarchy8 == null)
            to.KnockoutHierarchy8 = null;
        else if (from.KnockoutHierarchy8.Length == 0)
            to.KnockoutHierarchy8 = new KnockoutHistory[0];
        else
        {
            int toLen = from.KnockoutHierarchy8.Length;
            if (to.KnockoutHierarchy8 == null || to.KnockoutHierarchy8.Length != toLen)
                to.KnockoutHierarchy8 = new KnockoutHistory[toLen];
            for (int i = 0; i < toLen; i++)
            {
                if (from.KnockoutHierarchy8[i] != null)
                    to.KnockoutHierarchy8[i] = from.KnockoutHierarchy8[i].DeepClone();
            }
        }
        if (from.KnockoutHierarchy4 == null)
            to.KnockoutHierarchy4 = null;
        else if (from.KnockoutHierarchy4.Length == 0)
            to.KnockoutHierarchy4 = new KnockoutHistory[0];
        else
        {
            int toLen = from.KnockoutHierarchy4.Length;
            if (to.KnockoutHierarchy4 == null || to.KnockoutHierarchy4.Length != toLen)
                to.KnockoutHierarchy4 = new KnockoutHistory[toLen];
            for (int i = 0; i < toLen; i++)
            {
                if (from.KnockoutHierarchy4[i] != null)
                    to.KnockoutHierarchy4[i] = from.KnockoutHierarchy4[i].DeepClone();
            }
        }
        // As in the other overloads, KnockoutHierarchy2 is set only when the source has one.
        if (from.KnockoutHierarchy2 != null)
            to.KnockoutHierarchy2 = from.KnockoutHierarchy2.DeepClone();
        return to;
    }
}
