/*
 * Catalog asset listing all teams and class definitions. The player and enemy teams are looked up
 * by indices kept in the saved game data, and each team's class index points into Classes. A
 * team's enemy distribution is a weight array that is sampled for a random index, using
 * DistributionSum as the expected total.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamCatalog : ScriptableObjectBase<TeamCatalog>
{
	public List<TeamEntry> Teams;

	public List<TeamClassDefinition> Classes;

	public static TeamEntry PlayerTeam {
		get {
			// Throws if the saved index is outside Teams.
			return Instance.Teams [StrikerData.Instance.PlayerTeamIndex];
		}
	}

	public static TeamEntry EnemyTeam {
		get {
			return Instance.Teams [StrikerData.Instance.EnemyTeamIndex];
		}
	}
}
[Serializable]
public class TeamEntry
{
	/// <summary>
	/// EnemyDistribution weights are meant to add up to this total.
	/// </summary>
	public const int DistributionSum = 10;
	public LanguageKey Name;
	public LanguageKey ShortName;
	public RalroRoBundleObject TextureBundleObject;
	public RalroRoBundleObject FlagBundleObject;
	public int[] EnemyDistribution;
	public int ClassIndex;
	public Color GoalKeeperColor = Color.white;
	public SystemLanguage DefaultLanguage = SystemLanguage.Unknown;
	public bool IsEbTeam;
	public int GroupId;
	public int Coefficient;

	public static string[] Groups = new string[6] { "A", "B", "C", "D", "E", "F" };

	public static TeamEntry CreateNew ()
	{
		// New teams start with eight zero weights.
		return new TeamEntry () {
			EnemyDistribution = new int[8]
		};
	}

	public TeamClassDefinition ClassDefinition {
		get {
			// ClassIndex must be a valid index into the catalog's Classes list.
			return TeamCatalog.Instance.Classes [ClassIndex];
		}
	}

	public int RandomIndexFromDistribution {
		get {
			// Passes the weights and the sum of 10. For example, weights {5,5,0,...} would favor
			// indices 0 and 1.
			return EnemyDistribution.RandomIndexByWeight (DistributionSum);
		}
	}
}
[Serializable]
public class TeamClassDefinition
{
	public LanguageKey Name;
	public TeamClassParameters Parameters;
}
[Serializable]
public struct TeamClassParameters
{
	public float GoalKeeperStrength;
	public float ReactionTime;
	public float ObjectSpawnDelay;
}
