/*
 * Holds a list of teams loaded from a Resources asset named "Teams" and offers static lookups over
 * it. The Instance getter loads the asset lazily on first access, or creates an empty instance if
 * it is absent. It then builds a name-keyed dictionary from the list. Get looks teams up by name,
 * while Next, Previous and the index helpers walk the list cyclically by position. An instance
 * assigned through the setter skips the dictionary build, so its TeamsDictionary must already be
 * filled before Get is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[Serializable]
public class Teams : ScriptableObject
{
    public Dictionary<string, Team> TeamsDictionary;

    private static Teams instance;

    public List<Team> TeamsList = new List<Team>();

    private void CreateTeamsDictionary()
    {
        TeamsDictionary = new Dictionary<string, Team>();
        foreach (Team item in TeamsList)
        {
            // Indexer assignment lets a duplicate Name overwrite the earlier entry, so the last
            // team with that name wins.
            TeamsDictionary[item.Name] = item;
        }
    }

    public Teams()
    {
    }

    public static Teams Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Resources.Load("Teams") as Teams;
                if (instance == null)
                {
                    instance = CreateInstance<Teams>();
                }

                // This runs only when instance is first set, so later changes to TeamsList are not
                // reflected in TeamsDictionary.
                instance.CreateTeamsDictionary();
            }

            return instance;
        }
        set { instance = value; }
    }



    /// <summary>
    ///     Get the team with the given key.
    /// </summary>
    public static Team Get(string key)
    {
        Team team;
        if (Instance.TeamsDictionary.TryGetValue(key, out team))
        {
            return team;
        }

        // A missing key logs an error and returns a fresh Team with an eight-slot Eloszlas instead
        // of null.
        Debug.LogError("Team key not found: " + key);
        return new Team();
    }

    public static string PrevKey(string currentKey)
    {
        return null;
    }

    public static string NextKey(string currentKey)
    {
        return null;
    }


    public static Team RandomTeam()
    {
        return Instance.TeamsList.Random();
    }

    public static Team Next(int index)
    {
        return Instance.TeamsList[NextIndex(index)];
    }

    public static Team Previous(int index)
    {
        return Instance.TeamsList[PreviousIndex(index)];
    }

    public static int NextIndex(int index)
    {
        // Wraps to the start: with 4 teams, index 3 gives 0.
        if (index < Instance.TeamsList.Count - 1)
        {
            return index + 1;
        }

        return 0;
    }

    public static int PreviousIndex(int index)
    {
        // Wraps to the end: with 4 teams, index 0 gives 3; an empty list gives -1, and indexing at
        // -1 throws.
        if (index > 0)
        {
            return index - 1;
        }

        return Instance.TeamsList.Count - 1;
    }

    public static string RandomKey()
    {
        return RandomTeam().Name;
    }

    public static Team At(int i)
    {
        return Instance.TeamsList[i];
    }

    public static string KeyAt(int i)
    {
        return Instance.TeamsList[i].Name;
    }

    public static bool CheckTeamsKeyAttributes(out string error)
    {
        error = null;
        var stringBuilder = new StringBuilder();
        foreach (var Team in Instance.TeamsList)
        {
        }

        error = stringBuilder.ToString();
        return string.IsNullOrEmpty(error);
    }

    [Serializable]
    public class Team
    {
        public int[] Eloszlas;

        public string Flag;

        public string Mez;

        public string Name;

        public string ShortName;

        public int id;

        public Team(int _id, string _name, string _shortname, string _flag, int[] _eloszlas)
        {
            id = _id;
            Name = _name;
            ShortName = _shortname;
            Flag = _flag;
            Eloszlas = _eloszlas;
        }


        public Team()
        {
            // Eloszlas starts as eight zeros, while the other fields stay null or 0.
            Eloszlas = new int[8];
        }
    }
}
