/*
 * Runs a 24-team tournament: six groups of four, then a knockout from sixteen teams down to a
 * final, with its state kept in ProtoBuf-serialized fields. CreateNew fills Teams group by group,
 * and Phase then moves through three group rounds and four knockout rounds to PHASE_END. Each
 * round is played either by Simulate alone or by ReportScore, which records the player's result
 * and then simulates the rest; AdvancePhase follows in both cases. Group matches update team
 * statistics and re-rank each group into GroupHierarchy through chained tie-breakers, while
 * knockout matches only add History entries that the ties point to. Static scratch lists
 * (best4Groups, validTeams, thirdPlaceTeams) are shared by every instance while ranking runs.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Tournament
{
	/// <summary>
	/// Group ids run from 0 to 5, and group g owns indices g * TeamsInGroup to g * TeamsInGroup + 3
	/// in both Teams and GroupHierarchy.
	/// </summary>
	public const int GROUP_ID_A = 0;
	
	public const int GROUP_ID_B = 1;
	
	public const int GROUP_ID_C = 2;
	
	public const int GROUP_ID_D = 3;
	
	public const int GROUP_ID_E = 4;
	
	public const int GROUP_ID_F = 5;
	
	/// <summary>
	/// Phases 0 to 6 are stepped in order by AdvancePhase; the three group rounds differ only in
	/// which slots of a group meet each other.
	/// </summary>
	public const int PHASE_GROUP_STAGE_FIRST_ROUND = 0;
	
	public const int PHASE_GROUP_STAGE_SECOND_ROUND = 1;
	
	public const int PHASE_GROUP_STAGE_THIRD_ROUND = 2;
	
	public const int PHASE_KNOCKOUT_FIRST_ROUND = 3;
	
	public const int PHASE_KNOCKOUT_SECOND_ROUND = 4;
	
	public const int PHASE_KNOCKOUT_THIRD_ROUND = 5;
	
	public const int PHASE_KNOCKOUT_FOURTH_ROUND = 6;
	
	/// <summary>
	/// It sits well above the last round, so loops that test Phase &lt; PHASE_END stop once the
	/// final has been played.
	/// </summary>
	public const int PHASE_END = 100;
	
	/// <summary>
	/// GroupCount * TeamsInGroup gives the 24 slots that are written out as a literal in Teams,
	/// GroupHierarchy and the group loops.
	/// </summary>
	public const int GroupCount = 6;
	
	public const int TeamsInGroup = 4;
	
	[ProtoMember(1)]
	public bool IsClassic;
	
	[ProtoMember(2)]
	public bool IsQuickTournament;
	
	[ProtoMember(3)]
	public int PlayerTeamIndex;
	
	/// <summary>
	/// Group g fills slots g*4 to g*4+3 in the order CreateNew placed its teams, and nothing here
	/// reorders them; ranking lives in GroupHierarchy, and knockout ties store these slot numbers.
	/// </summary>
	[ProtoMember(4)]
	public TournamentTeam[] Teams;
	
	/// <summary>
	/// It carries no ProtoMember attribute, so it is not part of the serialized state.
	/// </summary>
	public bool CacheReady;
	
	[ProtoMember(5)]
	public int Phase;
	
	/// <summary>
	/// Every match is stored here in play order. HistoryIDs and KnockoutHistory.HistoryIndex hold
	/// positions in this list, and the code here only ever appends to it.
	/// </summary>
	[ProtoMember(6)]
	public List<MatchHistory> History = new List<MatchHistory>();
	
	/// <summary>
	/// GroupHierarchy[g*4 + r] is the Teams slot of the team ranked r in group g, with 0 as the
	/// leader; for example, GroupHierarchy[9] is group 2's runner-up.
	/// </summary>
	[ProtoMember(7)]
	public int[] GroupHierarchy;
	
	/// <summary>
	/// These are the eight ties of the round of sixteen. TeamA and TeamB are Teams slots, and
	/// HistoryIndex points to the History entry that decided the tie.
	/// </summary>
	[ProtoMember(8)]
	public KnockoutHistory[] KnockoutHierarchy16;
	
	/// <summary>
	/// Tie i here is contested by the winners of ties 2i and 2i+1 of the previous round; the
	/// four-team round is built the same way.
	/// </summary>
	[ProtoMember(9)]
	public KnockoutHistory[] KnockoutHierarchy8;
	
	[ProtoMember(10)]
	public KnockoutHistory[] KnockoutHierarchy4;
	
	/// <summary>
	/// The final, contested by the winners of the two ties in KnockoutHierarchy4.
	/// </summary>
	[ProtoMember(11)]
	public KnockoutHistory KnockoutHierarchy2;
	
	public static Tournament CreateNew(bool isClassic)
	{
		// Takes the player's team from the index stored in StrikerData.
		return Tournament.CreateNew(StrikerData.Instance.PlayerTeamIndex, isClassic);
	}
	
	/// <summary>
	/// Builds a tournament that always includes the player's team, with every group block's ranking
	/// reset to slot order. Classic mode takes the catalogue teams flagged IsEbTeam and groups them
	/// by their catalogue GroupId; otherwise every catalogue team is a candidate and the groups are
	/// drawn at random.
	/// </summary>
	public static Tournament CreateNew(int selectedTeamId, bool isClassic)
	{
		Tournament tournament;
		
		if (isClassic)
		{
			List<TeamEntry> teams;
			
			teams = TeamCatalog.Instance.Teams.FindAll((TeamEntry p) => { return p.IsEbTeam; });
			
			List<int> teamIndices;
			
			// teams and teamIndices come from the same predicate over the same list, so entry k of
			// each describes the same catalogue team.
			teamIndices = TeamCatalog.Instance.Teams.FindAllIndex((TeamEntry p) => { return p.IsEbTeam; });
			
			// An unflagged player team replaces the first flagged index, and it then takes that
			// entry's group because the group test below still reads teams[k].
			if (!teamIndices.Contains(selectedTeamId))
			{
				teamIndices[0] = selectedTeamId;
			}
			
			tournament = new Tournament();
			
			tournament.IsClassic = isClassic;
			
			tournament.PlayerTeamIndex = selectedTeamId;
			
			tournament.History = new List<MatchHistory>();
			
			tournament.Teams = new TournamentTeam[24];
			
			tournament.GroupHierarchy = new int[24];
			
			int teamSlot;
			
			teamSlot = 0;
			
			// Slots fill group by group in catalogue order. The group blocks used everywhere else
			// hold only if each GroupId from 0 to 5 has exactly four flagged teams.
			for (int j = 0; j < GroupCount; j++)
			{
				for (int k = 0; k < teamIndices.Count; k++)
				{
					if (teams[k].GroupId == j)
					{
						TournamentTeam team;
						
						team = new TournamentTeam();
						
						team.ID = teamIndices[k];
						
						team.GroupId = j;
						
						tournament.Teams[teamSlot] = team;
						
						teamSlot++;
					}
				}
				
				// Sets this group's ranking to plain slot order until the first OrderHierarchy
				// call.
				tournament.InitializeGroupInfo(j);
			}
			
			return tournament;
		}

		List<int> allTeamIndices;
		
		// The predicate accepts every entry, so this lists the index of each catalogue team.
		allTeamIndices = TeamCatalog.Instance.Teams.FindAllIndex((TeamEntry p) => { return true; });
		
		if (!allTeamIndices.Contains(selectedTeamId))
		{
			allTeamIndices[0] = selectedTeamId;
		}
		
		List<int> usedTeams;
		
		usedTeams = new List<int>();
		
		tournament = new Tournament();
		
		tournament.IsClassic = isClassic;
		
		tournament.PlayerTeamIndex = selectedTeamId;
		
		tournament.History = new List<MatchHistory>();
		
		tournament.Teams = new TournamentTeam[24];
		
		tournament.GroupHierarchy = new int[24];
		
		int slot = 0;
		
		int group;
		
		int position;
		TournamentTeam tournamentTeam;
		
		for (group = 0; group < GroupCount; group++)
		{
			for (position = 0; position < TeamsInGroup; position++)
			{
				tournamentTeam = new TournamentTeam();
				
				// The predicate marks indices already in usedTeams as the ones to keep out of the
				// draw.
				int teamIndex = allTeamIndices.RandomExcept((int t) => { return usedTeams.Contains(t); } );
				
				// On the very first pass usedTeams is still empty, so the player's team always
				// takes slot 0, the first place of group 0. After that the test is false and the
				// random draw stands.
				if (!usedTeams.Contains(selectedTeamId))
				{
					teamIndex = selectedTeamId;
				}
				
				usedTeams.Add(teamIndex);
				
				tournamentTeam.ID = allTeamIndices[teamIndex];
				
				tournamentTeam.GroupId = group;
				
				tournament.Teams[slot] = tournamentTeam;
				
				slot++;
			}
			
			tournament.InitializeGroupInfo(group);
		}

		return tournament;
	}
	
	/// <summary>
	/// Holds the sorted group ids of the four best third-placed teams; FillKnockOutStructure fills
	/// it and CalculateForGroup reads it.
	/// </summary>
	private static List<int> best4Groups = new List<int>();
	
	/// <summary>
	/// The identity projection makes the sorts rank teams by their full-tournament statistics.
	/// </summary>
	private static Func<TournamentTeam, TournamentTeam> TeamProjector = (TournamentTeam teamA) => teamA;

	/// <summary>
	/// Maps a team to its copy in validTeams by ID, so the same sorts can rank by head-to-head
	/// figures. It finds only teams added by the latest OrderByPointsBetweenTeams call.
	/// </summary>
	private static Func<TournamentTeam, TournamentTeam> ValidTeamProjector = (TournamentTeam teamA) => validTeams.Find((TournamentTeam p) => {return p.ID == teamA.ID;});

	/// <summary>
	/// These comparers order ascending, but OrderFunction swaps while the earlier item compares
	/// lower, so each range ends up highest first.
	/// </summary>
	private static Func<TournamentTeam, TournamentTeam, int> PointComparer = (TournamentTeam teamA, TournamentTeam teamB) => teamA.Points.CompareTo(teamB.Points);
	
	private static Func<TournamentTeam, TournamentTeam, int> GoalDiffComparer = (TournamentTeam teamA, TournamentTeam teamB) => teamA.GD.CompareTo(teamB.GD);

	private static Func<TournamentTeam, TournamentTeam, int> GoalForComparer = (TournamentTeam teamA, TournamentTeam teamB) => teamA.GF.CompareTo(teamB.GF);

	/// <summary>
	/// Clearing this flag ends the tie-break chain after points. Clearing AllowOrderByGoalFor ends
	/// it after goal difference, which also drops every head-to-head step.
	/// </summary>
	public static bool AllowOrderByGoalDiff = true;

	public static bool AllowOrderByGoalFor = true;

	/// <summary>
	/// Holds the head-to-head mini-table for the teams currently level. It is static, so it is
	/// shared across instances and rebuilt by each OrderByPointsBetweenTeams call.
	/// </summary>
	public static List<TournamentTeam> validTeams = new List<TournamentTeam>();
	
	/// <summary>
	/// Holds deep copies of each group's third-placed team, ranked by CalculateKnockout16Teams;
	/// only the first four go through.
	/// </summary>
	public static List<TournamentTeam> thirdPlaceTeams = new List<TournamentTeam>();
	
	public bool IsFinished
	{
		get
		{
			return Phase == Tournament.PHASE_END;
		}
	}
	
	public bool IsKnockout
	{
		get
		{
			// This is also true at PHASE_END, because 100 is above every knockout round.
			return Phase >= PHASE_KNOCKOUT_FIRST_ROUND;
		}
	}
	
	public bool IsStarted
	{
		get
		{
			// This becomes true only once the first group round has been advanced past, not while
			// that round is being played.
			return Phase >= 1;
		}
	}
	
	/// <summary>
	/// index is group * TeamsInGroup + rank; for example, GetByOrder(10) returns group 2's
	/// third-placed team.
	/// </summary>
	public TournamentTeam GetByOrder(int index)
	{
		return Teams[GroupHierarchy[index]];
	}
	
	/// <summary>
	/// Plays every match of the current round. skipPlayerTeam leaves out any match that involves
	/// the player's team, and winPlayerTeam forces that team to win the group matches it plays.
	/// Phase does not change here, so callers follow with AdvancePhase. At PHASE_END no branch
	/// matches and nothing happens.
	/// </summary>
	public void Simulate(bool skipPlayerTeam = true, bool winPlayerTeam = false)
	{
		bool orderHierarchy;
		orderHierarchy = false;
		
		// i is the first slot of each group. Across the three rounds every team meets the other
		// three once: 0-1 and 2-3, then 0-2 and 1-3, then 0-3 and 1-2.
		for (int i = 0; i < 24; i += TeamsInGroup)
		{
			if (Phase == PHASE_GROUP_STAGE_FIRST_ROUND)
			{
				// Group matches update statistics and allow draws.
				SimulateMatch(Teams[i], Teams[i + 1], skipPlayerTeam, true, true, -1, -1, winPlayerTeam);
				
				SimulateMatch(Teams[i + 2], Teams[i + 3], skipPlayerTeam, true, true, -1, -1, winPlayerTeam);
				
				orderHierarchy = true;
			}
			
			if (Phase == PHASE_GROUP_STAGE_SECOND_ROUND)
			{
				SimulateMatch(Teams[i], Teams[i + 2], skipPlayerTeam, true, true, -1, -1, winPlayerTeam);
				
				SimulateMatch(Teams[i + 1], Teams[i + 3], skipPlayerTeam, true, true, -1, -1, winPlayerTeam);
				
				orderHierarchy = true;
			}
			
			if (Phase == PHASE_GROUP_STAGE_THIRD_ROUND)
			{
				SimulateMatch(Teams[i], Teams[i + 3], skipPlayerTeam, true, true, -1, -1, winPlayerTeam);
				
				SimulateMatch(Teams[i + 1], Teams[i + 2], skipPlayerTeam, true, true, -1, -1, winPlayerTeam);
				
				orderHierarchy = true;
			}
		}
		
		// The knockout path never passes winPlayerTeam on, so that flag affects only group
		// matches.
		if (Phase == PHASE_KNOCKOUT_FIRST_ROUND)
		{
			for (int j = 0; j < KnockoutHierarchy16.Length; j++)
			{
				SimulateKnockout(KnockoutHierarchy16[j], skipPlayerTeam);
			}
		}
		
		if (Phase == PHASE_KNOCKOUT_SECOND_ROUND)
		{
			for (int k = 0; k < KnockoutHierarchy8.Length; k++)
			{
				SimulateKnockout(KnockoutHierarchy8[k], skipPlayerTeam);
			}
		}
		
		if (Phase == PHASE_KNOCKOUT_THIRD_ROUND)
		{
			for (int l = 0; l < KnockoutHierarchy4.Length; l++)
			{
				SimulateKnockout(KnockoutHierarchy4[l], skipPlayerTeam);
			}
		}
		
		if (Phase == PHASE_KNOCKOUT_FOURTH_ROUND)
		{
			SimulateKnockout(KnockoutHierarchy2, skipPlayerTeam);
		}
		
		// Groups are re-ranked only after a group round, since knockout matches leave the
		// statistics alone.
		if (orderHierarchy)
		{
			OrderHierarchy();
		}
	}

	public void SimulateToEnd()
	{
		// Plays every remaining match with random scores, the player's matches included.
		while (Phase < PHASE_END)
		{
			Simulate(false, false);
			
			AdvancePhase();
		}
	}
	
	public void SimulateToKnockout()
	{
		// Plays the remaining group rounds with the player's team winning each of its matches. It
		// stops when Phase reaches the round of sixteen, whose bracket AdvancePhase has just
		// built.
		while (Phase < PHASE_KNOCKOUT_FIRST_ROUND)
		{
			Simulate(false, true);
			
			AdvancePhase();
		}
	}
	
	public MatchHistory LastPlayerMatch()
	{
		// Searches from the end, so this is the most recent match of the player's team; when there
		// is none, FindLast returns the default value.
		return History.FindLast((MatchHistory t) => { return t.TeamA == PlayerTeamIndex || t.TeamB == PlayerTeamIndex; } );
	}
	
	public int GetNextEnemyIndex
	{
		get
		{
			// Returns a team ID, not a Teams slot.
			return GetNextOpponent(PlayerTeamIndex);
		}
	}
	
	/// <summary>
	/// Returns the ID of the team that teamID meets in the current round, using the same pairings
	/// as Simulate. It returns -1 when that team has no match this round, for example after
	/// elimination or at PHASE_END.
	/// </summary>
	public int GetNextOpponent(int teamID)
	{
		for (int i = 0; i < 24; i += TeamsInGroup)
		{
			if (Phase == PHASE_GROUP_STAGE_FIRST_ROUND)
			{
				if (teamID == Teams[i].ID)
				{
					return Teams[i + 1].ID;
				}
				
				if (teamID == Teams[i + 1].ID)
				{
					return Teams[i].ID;
				}
				
				if (teamID == Teams[i + 2].ID)
				{
					return Teams[i + 3].ID;
				}
				
				if (teamID == Teams[i + 3].ID)
				{
					return Teams[i + 2].ID;
				}
			}
			
			if (Phase == PHASE_GROUP_STAGE_SECOND_ROUND)
			{
				if (teamID == Teams[i].ID)
				{
					return Teams[i + 2].ID;
				}
				
				if (teamID == Teams[i + 2].ID)
				{
					return Teams[i].ID;
				}
				
				if (teamID == Teams[i + 1].ID)
				{
					return Teams[i + 3].ID;
				}
				
				if (teamID == Teams[i + 3].ID)
				{
					return Teams[i + 1].ID;
				}
			}
			
			if (Phase == PHASE_GROUP_STAGE_THIRD_ROUND)
			{
				if (teamID == Teams[i].ID)
				{
					return Teams[i + 3].ID;
				}
				
				if (teamID == Teams[i + 3].ID)
				{
					return Teams[i].ID;
				}
				
				if (teamID == Teams[i + 1].ID)
				{
					return Teams[i + 2].ID;
				}
				
				if (teamID == Teams[i + 2].ID)
				{
					return Teams[i + 1].ID;
				}
			}
		}
		
		if (Phase == PHASE_KNOCKOUT_FIRST_ROUND)
		{
			for (int j = 0; j < KnockoutHierarchy16.Length; j++)
			{
				// Ties hold Teams slots, so each side is turned into an ID before it is compared
				// with teamID.
				if (Teams[KnockoutHierarchy16[j].TeamA].ID == teamID)
				{
					return Teams[KnockoutHierarchy16[j].TeamB].ID;
				}
				
				if (Teams[KnockoutHierarchy16[j].TeamB].ID == teamID)
				{
					return Teams[KnockoutHierarchy16[j].TeamA].ID;
				}
			}
		}
		
		if (Phase == PHASE_KNOCKOUT_SECOND_ROUND)
		{
			for (int k = 0; k < KnockoutHierarchy8.Length; k++)
			{
				if (Teams[KnockoutHierarchy8[k].TeamA].ID == teamID)
				{
					return Teams[KnockoutHierarchy8[k].TeamB].ID;
				}
				
				if (Teams[KnockoutHierarchy8[k].TeamB].ID == teamID)
				{
					return Teams[KnockoutHierarchy8[k].TeamA].ID;
				}
			}
		}
		
		if (Phase == PHASE_KNOCKOUT_THIRD_ROUND)
		{
			for (int l = 0; l < KnockoutHierarchy4.Length; l++)
			{
				if (Teams[KnockoutHierarchy4[l].TeamA].ID == teamID)
				{
					return Teams[KnockoutHierarchy4[l].TeamB].ID;
				}
				
				if (Teams[KnockoutHierarchy4[l].TeamB].ID == teamID)
				{
					return Teams[KnockoutHierarchy4[l].TeamA].ID;
				}
			}
		}
		
		if (Phase == PHASE_KNOCKOUT_FOURTH_ROUND)
		{
			if (Teams[KnockoutHierarchy2.TeamA].ID == teamID)
			{
				return Teams[KnockoutHierarchy2.TeamB].ID;
			}
			
			if (Teams[KnockoutHierarchy2.TeamB].ID == teamID)
			{
				return Teams[KnockoutHierarchy2.TeamA].ID;
			}
		}
		
		
		return -1;
	}
	
	/// <summary>
	/// Records the player's result for the current round, plays every other match of the round,
	/// then advances the phase. playerGoals and enemyGoals are given from the player's side and are
	/// mapped onto the TeamA/TeamB order of the tie.
	/// </summary>
	public void ReportScore(int playerGoals, int enemyGoals)
	{
		if (IsKnockout)
		{
			if (Phase == PHASE_KNOCKOUT_FIRST_ROUND)
			{
				for (int i = 0; i < KnockoutHierarchy16.Length; i++)
				{
					bool playerIsTeamA;
					
					// Example: the player's team is TeamB and wins 2-1, so scoreA becomes 1 and
					// scoreB becomes 2.
					playerIsTeamA = Teams[KnockoutHierarchy16[i].TeamA].ID == PlayerTeamIndex;
					
					if (playerIsTeamA || Teams[KnockoutHierarchy16[i].TeamB].ID == PlayerTeamIndex)
					{
						int scoreA;
						
						if (playerIsTeamA)
						{
							scoreA = playerGoals;
						}
						else
						{
							scoreA = enemyGoals;
						}
						
						int scoreB;
						
						if (playerIsTeamA)
						{
							scoreB = enemyGoals;
						}
						else
						{
							scoreB = playerGoals;
						}
						
						// Knockout matches disallow draws, so a reported level score such as 1-1
						// gets one extra goal on a randomly chosen side.
						SimulateKnockout(KnockoutHierarchy16[i], scoreA, scoreB);
					}
				}
			}
			
			if (Phase == PHASE_KNOCKOUT_SECOND_ROUND)
			{
				for (int j = 0; j < KnockoutHierarchy8.Length; j++)
				{
					bool playerIsTeamA;
					
					playerIsTeamA = Teams[KnockoutHierarchy8[j].TeamA].ID == PlayerTeamIndex;
					
					if (playerIsTeamA || Teams[KnockoutHierarchy8[j].TeamB].ID == PlayerTeamIndex)
					{
						int scoreA;
						
						if (playerIsTeamA)
						{
							scoreA = playerGoals;
						}
						else
						{
							scoreA = enemyGoals;
						}
						
						int scoreB;
						
						if (playerIsTeamA)
						{
							scoreB = enemyGoals;
						}
						else
						{
							scoreB = playerGoals;
						}
						
						SimulateKnockout(KnockoutHierarchy8[j], scoreA, scoreB);
					}
				}
			}
			
			if (Phase == PHASE_KNOCKOUT_THIRD_ROUND)
			{
				for (int k = 0; k < KnockoutHierarchy4.Length; k++)
				{
					bool playerIsTeamA;
					
					playerIsTeamA = Teams[KnockoutHierarchy4[k].TeamA].ID == PlayerTeamIndex;
					
					if (playerIsTeamA || Teams[KnockoutHierarchy4[k].TeamB].ID == PlayerTeamIndex)
					{
						int scoreA;
						
						if (playerIsTeamA)
						{
							scoreA = playerGoals;
						}
						else
						{
							scoreA = enemyGoals;
						}
						
						int scoreB;
						
						if (playerIsTeamA)
						{
							scoreB = enemyGoals;
						}
						else
						{
							scoreB = playerGoals;
						}
						
						SimulateKnockout(KnockoutHierarchy4[k], scoreA, scoreB);
					}
				}
			}
			
			if (Phase == PHASE_KNOCKOUT_FOURTH_ROUND)
			{
				bool playerIsTeamA;
				
				playerIsTeamA = Teams[KnockoutHierarchy2.TeamA].ID == PlayerTeamIndex;
				
				int scoreA;
				
				if (playerIsTeamA)
				{
					scoreA = playerGoals;
				}
				else
				{
					scoreA = enemyGoals;
				}
				
				int scoreB;
				
				if (playerIsTeamA)
				{
					scoreB = enemyGoals;
				}
				else
				{
					scoreB = playerGoals;
				}
				
				SimulateKnockout(KnockoutHierarchy2, scoreA, scoreB);
			}
		}
		else
		{
			// In the group stage the match updates statistics and may end level. GetNextEnemyIndex
			// is read here, before AdvancePhase changes Phase and with it the pairing.
			SimulateMatchWithTeamID(PlayerTeamIndex, GetNextEnemyIndex, playerGoals, enemyGoals);
		}
		
		// Simulate skips the player's match because it is already recorded. In a knockout round
		// the tie keeps the HistoryIndex set above, since SimulateKnockout ignores the -1 returned
		// for a skipped match.
		Simulate(true, false);
		
		AdvancePhase();
	}
	
	/// <summary>
	/// Moves Phase forward one step. On entering a knockout round it builds that round's ties from
	/// the History results of the round just played, so it must come after those matches. At
	/// PHASE_END or any unlisted value it does nothing.
	/// </summary>
	public void AdvancePhase()
	{
		switch (Phase)
		{
		case PHASE_GROUP_STAGE_FIRST_ROUND:
			Phase = PHASE_GROUP_STAGE_SECOND_ROUND;
			
			break;
			
		case PHASE_GROUP_STAGE_SECOND_ROUND:
			Phase = PHASE_GROUP_STAGE_THIRD_ROUND;
			
			break;
			
		case PHASE_GROUP_STAGE_THIRD_ROUND:
			Phase = PHASE_KNOCKOUT_FIRST_ROUND;
			
			CalculateKnockout16Teams();
			
			break;
			
		case PHASE_KNOCKOUT_FIRST_ROUND:
			Phase = PHASE_KNOCKOUT_SECOND_ROUND;
			
			CalculateKnockout8Teams();
			
			break;
			
		case PHASE_KNOCKOUT_SECOND_ROUND:
			Phase = PHASE_KNOCKOUT_THIRD_ROUND;
			
			CalculateKnockout4Teams();
			
			break;
			
		case PHASE_KNOCKOUT_THIRD_ROUND:
			Phase = PHASE_KNOCKOUT_FOURTH_ROUND;
			
			CalculateKnockout2Teams();
			
			break;
			
		case PHASE_KNOCKOUT_FOURTH_ROUND:
			Phase = PHASE_END;
			
			break;
		}
	}
	
	public void OrderHierarchy()
	{
		for (int i = 0; i < GroupCount; i++)
		{
			// Each group is reset to slot order before sorting, and the insertion sort leaves
			// equal items where they are. Teams level on every tie-breaker therefore stay in slot
			// order.
			InitializeGroupInfo(i);
			
			OrderByPoints(i * TeamsInGroup, TeamsInGroup);
		}
	}
	
	private void CalculateKnockout2Teams()
	{
		// The semi-final winners are stored as Teams slots.
		KnockoutHierarchy2 = new KnockoutHistory {
			TeamA = GetKnockoutWinner(KnockoutHierarchy4[0]),
			TeamB = GetKnockoutWinner(KnockoutHierarchy4[1])
		};
	}
	
	private void CalculateKnockout4Teams()
	{
		KnockoutHierarchy4 = new KnockoutHistory[2];
		
		// KnockoutHierarchy8 has four ties, so the loop runs twice: winners of ties 0 and 1 meet
		// in tie 0, and winners of ties 2 and 3 meet in tie 1.
		for (int i = 0; i < KnockoutHierarchy8.Length; i += 2)
		{
			KnockoutHierarchy4[i / 2] = new KnockoutHistory {
				TeamA = GetKnockoutWinner(KnockoutHierarchy8[i]),
				TeamB = GetKnockoutWinner(KnockoutHierarchy8[i + 1])
			};
		}
	}
	
	private void CalculateKnockout8Teams()
	{
		KnockoutHierarchy8 = new KnockoutHistory[4];
		
		// The eight round-of-sixteen ties are paired into four in the same way.
		for (int i = 0; i < KnockoutHierarchy16.Length; i += 2)
		{
			KnockoutHierarchy8[i / 2] = new KnockoutHistory {
				TeamA = GetKnockoutWinner(KnockoutHierarchy16[i]),
				TeamB = GetKnockoutWinner(KnockoutHierarchy16[i + 1])
			};
		}
	}
	
	/// <summary>
	/// Returns the Teams slot of the winner by reading the History entry at kh.HistoryIndex. It
	/// never checks for a draw, and knockout matches are played with draws disallowed.
	/// </summary>
	public int GetKnockoutWinner(KnockoutHistory kh)
	{
		MatchHistory item;
		
		item = History[kh.HistoryIndex];
		
		int result;
		
		if (item.TeamAWon)
		{
			result = kh.TeamA;
		}
		else
		{
			result = kh.TeamB;
		}
		
		return result;
	}
	
	public void SimulateKnockout(KnockoutHistory kh, bool skipPlayerTeam)
	{
		int historyIndex;
		
		historyIndex = SimulateMatchNoStat(kh.TeamA, kh.TeamB, skipPlayerTeam);
		
		// A skipped player match returns -1 and leaves HistoryIndex as ReportScore set it. The > 0
		// test also rejects index 0, which only the tournament's first match can have.
		if (historyIndex > 0)
		{
			kh.HistoryIndex = historyIndex;
		}
	}
	
	public void SimulateKnockout(KnockoutHistory kh, int scoreA, int scoreB)
	{
		// Uses the given scores, and a negative score lets that side's goals be random.
		kh.HistoryIndex = SimulateMatchNoStat(kh.TeamA, kh.TeamB, scoreA, scoreB);
	}
	
	/// <summary>
	/// Ranks the six third-placed teams by points, then goal difference, then goals scored, and
	/// builds the round of sixteen. There is no head-to-head step, so teams level on all three keep
	/// group order, because the list is filled from group 0 upward and the sort is stable.
	/// </summary>
	private void CalculateKnockout16Teams()
	{
		thirdPlaceTeams.Clear();
		
		for (int i = 0; i < GroupCount; i++)
		{
			// Position 2 of each block is the third-placed team as of the last OrderHierarchy
			// call.
			thirdPlaceTeams.Add(GetByOrder(i * TeamsInGroup + 2).DeepClone());
		}
		
		OrderFunction(thirdPlaceTeams, 0, GroupCount, Tournament.PointComparer);
		
		// The callbacks narrow to each run of equal points and, inside that, to each run of equal
		// goal difference. Example: points 4,4,3,3,3,1 give goal-difference sorts on ranges (0,2)
		// and (2,3).
		EqualComparerFunction(thirdPlaceTeams, 0, GroupCount, Tournament.PointComparer, delegate(int pointFrom, int pointLength)
			{
				OrderFunction(thirdPlaceTeams, pointFrom, pointLength, Tournament.GoalDiffComparer);
				
				EqualComparerFunction(thirdPlaceTeams, pointFrom, pointLength, Tournament.GoalDiffComparer, delegate(int diffFrom, int diffLength)
					{
						OrderFunction(thirdPlaceTeams, diffFrom, diffLength, Tournament.GoalForComparer);
					});
			});
		
		FillKnockOutStructure();
	}

	private void FillKnockOutStructure()
	{
		KnockoutHierarchy16 = new KnockoutHistory[8];

		// Only the first four ranked third-placed teams go through. Their group ids are sorted
		// into a key for CalculateForGroup, so the order in which they ranked has no effect on the
		// pairings.
		best4Groups.Clear();
		
		for (int i = 0; i < 4; i++)
		{
			best4Groups.Add(thirdPlaceTeams[i].GroupId);
		}
		
		best4Groups.Sort();
		
		// Because GroupHierarchy[g*4 + r] is rank r of group g, this tie sets group A's runner-up
		// against group C's runner-up.
		KnockoutHierarchy16[0] = new KnockoutHistory
		{
			TeamA = GroupHierarchy[1],
			TeamB = GroupHierarchy[9]
		};
		
		// The winners of groups A, B, C and D each meet a third-placed team, chosen by
		// CalculateForGroup with arguments 0, 1, 2 and 3 for A, B, C and D. This tie is group D's
		// winner.
		KnockoutHierarchy16[1] = new KnockoutHistory
		{
			TeamA = GroupHierarchy[12],
			TeamB = CalculateForGroup(3)
		};
		
		// Group B's winner against a third-placed team.
		KnockoutHierarchy16[2] = new KnockoutHistory
		{
			TeamA = GroupHierarchy[4],
			TeamB = CalculateForGroup(1)
		};
		
		// Group F's winner against group E's runner-up.
		KnockoutHierarchy16[3] = new KnockoutHistory
		{
			TeamA = GroupHierarchy[20],
			TeamB = GroupHierarchy[17]
		};
		
		// Group C's winner against a third-placed team.
		KnockoutHierarchy16[4] = new KnockoutHistory
		{
			TeamA = GroupHierarchy[8],
			TeamB = CalculateForGroup(2)
		};
		
		// Group E's winner against group D's runner-up.
		KnockoutHierarchy16[5] = new KnockoutHistory
		{
			TeamA = GroupHierarchy[16],
			TeamB = GroupHierarchy[13]
		};
		
		// Group A's winner against a third-placed team.
		KnockoutHierarchy16[6] = new KnockoutHistory
		{
			TeamA = GroupHierarchy[0],
			TeamB = CalculateForGroup(0)
		};
		
		// Group B's runner-up against group F's runner-up.
		KnockoutHierarchy16[7] = new KnockoutHistory
		{
			TeamA = GroupHierarchy[5],
			TeamB = GroupHierarchy[21]
		};
	}
	
	/// <summary>
	/// Example: if the third-placed teams of groups 0, 1, 2 and 3 go through, arguments 0, 1, 2 and
	/// 3 yield groups 2, 3, 0 and 1, so group A's winner meets group C's third. All fifteen ways to
	/// choose four of six groups have a branch below, and best4Groups is sorted, so at most one
	/// branch matches.
	/// </summary>
	private int CalculateForGroup(int thirdPlaceTie)
	{
		int thirdPlacedGroup;
		
		thirdPlacedGroup = 0;
		
		// Each branch matches one sorted set of four groups whose third-placed teams qualified,
		// and maps the thirdPlaceTie argument (0 to 3) to the group whose third-placed team plays in that
		// tie. The argument only says which of the four fixed third-place ties is being filled. It
		// is not the group of the opponent.
		if (best4Groups[0] == 0 && best4Groups[1] == 1 && best4Groups[2] == 2 && best4Groups[3] == 3)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 2;
				break;
				
			case 1:
				thirdPlacedGroup = 3;
				break;
				
			case 2:
				thirdPlacedGroup = 0;
				break;
				
			case 3:
				thirdPlacedGroup = 1;
				break;
			}
		}
		
		if (best4Groups[0] == 0 && best4Groups[1] == 1 && best4Groups[2] == 2 && best4Groups[3] == 4)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 2;
				break;
				
			case 1:
				thirdPlacedGroup = 0;
				break;
				
			case 2:
				thirdPlacedGroup = 1;
				break;
				
			case 3:
				thirdPlacedGroup = 4;
				break;
			}
		}
		
		if (best4Groups[0] == 0 && best4Groups[1] == 1 && best4Groups[2] == 2 && best4Groups[3] == 5)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 2;
				
				break;
				
			case 1:
				thirdPlacedGroup = 0;
				
				break;
				
			case 2:
				thirdPlacedGroup = 1;
				
				break;
				
			case 3:
				thirdPlacedGroup = 5;
				
				break;
			}
		}
		
		if (best4Groups[0] == 0 && best4Groups[1] == 1 && best4Groups[2] == 3 && best4Groups[3] == 4)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 3;
				
				break;
				
			case 1:
				thirdPlacedGroup = 0;
				
				break;
				
			case 2:
				thirdPlacedGroup = 1;
				
				break;
				
			case 3:
				thirdPlacedGroup = 4;
				
				break;
			}
		}
		
		if (best4Groups[0] == 0 && best4Groups[1] == 1 && best4Groups[2] == 3 && best4Groups[3] == 5)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 3;
				
				break;
				
			case 1:
				thirdPlacedGroup = 0;
				
				break;
				
			case 2:
				thirdPlacedGroup = 1;
				
				break;
				
			case 3:
				thirdPlacedGroup = 5;
				
				break;
			}
		}
		
		if (best4Groups[0] == 0 && best4Groups[1] == 1 && best4Groups[2] == 4 && best4Groups[3] == 5)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 4;
				
				break;
				
			case 1:
				thirdPlacedGroup = 0;
				
				break;
				
			case 2:
				thirdPlacedGroup = 1;
				
				break;
				
			case 3:
				thirdPlacedGroup = 5;
				
				break;
			}
		}
		
		if (best4Groups[0] == 0 && best4Groups[1] == 2 && best4Groups[2] == 3 && best4Groups[3] == 4)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 2;
				
				break;
				
			case 1:
				thirdPlacedGroup = 3;
				
				break;
				
			case 2:
				thirdPlacedGroup = 0;
				
				break;
				
			case 3:
				thirdPlacedGroup = 4;
				
				break;
			}
		}
		
		if (best4Groups[0] == 0 && best4Groups[1] == 2 && best4Groups[2] == 3 && best4Groups[3] == 5)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 2;
				break;
				
			case 1:
				thirdPlacedGroup = 3;
				break;
				
			case 2:
				thirdPlacedGroup = 0;
				break;
				
			case 3:
				thirdPlacedGroup = 5;
				break;
			}
		}
		
		if (best4Groups[0] == 0 && best4Groups[1] == 2 && best4Groups[2] == 4 && best4Groups[3] == 5)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 2;
				break;
				
			case 1:
				thirdPlacedGroup = 0;
				break;
				
			case 2:
				thirdPlacedGroup = 5;
				break;
				
			case 3:
				thirdPlacedGroup = 4;
				break;
			}
		}
		
		if (best4Groups[0] == 0 && best4Groups[1] == 3 && best4Groups[2] == 4 && best4Groups[3] == 5)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 3;
				
				break;
				
			case 1:
				thirdPlacedGroup = 0;
				
				break;
				
			case 2:
				thirdPlacedGroup = 5;
				
				break;
				
			case 3:
				thirdPlacedGroup = 4;
				
				break;
			}
		}
		
		if (best4Groups[0] == 1 && best4Groups[1] == 2 && best4Groups[2] == 3 && best4Groups[3] == 4)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 2;
				break;
				
			case 1:
				thirdPlacedGroup = 3;
				break;
				
			case 2:
				thirdPlacedGroup = 1;
				break;
				
			case 3:
				thirdPlacedGroup = 4;
				break;
			}
		}
		
		if (best4Groups[0] == 1 && best4Groups[1] == 2 && best4Groups[2] == 3 && best4Groups[3] == 5)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 2;
				break;
				
			case 1:
				thirdPlacedGroup = 3;
				break;
				
			case 2:
				thirdPlacedGroup = 1;
				break;
				
			case 3:
				thirdPlacedGroup = 5;
				break;
			}
		}
		
		if (best4Groups[0] == 1 && best4Groups[1] == 2 && best4Groups[2] == 4 && best4Groups[3] == 5)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 4;
				break;
				
			case 1:
				thirdPlacedGroup = 2;
				break;
				
			case 2:
				thirdPlacedGroup = 1;
				break;
				
			case 3:
				thirdPlacedGroup = 5;
				break;
			}
		}
		
		if (best4Groups[0] == 1 && best4Groups[1] == 3 && best4Groups[2] == 4 && best4Groups[3] == 5)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 4;
				break;
				
			case 1:
				thirdPlacedGroup = 3;
				break;
				
			case 2:
				thirdPlacedGroup = 1;
				break;
				
			case 3:
				thirdPlacedGroup = 5;
				break;
			}
		}
		
		if (best4Groups[0] == 2 && best4Groups[1] == 3 && best4Groups[2] == 4 && best4Groups[3] == 5)
		{
			switch (thirdPlaceTie)
			{
			case 0:
				thirdPlacedGroup = 2;
				
				break;
				
			case 1:
				thirdPlacedGroup = 3;
				
				break;
				
			case 2:
				thirdPlacedGroup = 5;
				
				break;
				
			case 3:
				thirdPlacedGroup = 4;
				
				break;
			}
		}
		
		// The value returned is a Teams index for the third-placed team of thirdPlacedGroup, read from slot
		// 2 of that group's four-slot block in GroupHierarchy. If best4Groups matches none of the
		// listed combinations, thirdPlacedGroup stays 0 and group A's third-placed team is used.
		return GroupHierarchy[thirdPlacedGroup * TeamsInGroup + 2];
	}
	
	/// <summary>
	/// Stable insertion sort over GroupHierarchy[start, start+length), highest first by OrderAction
	/// on the projected teams; only slot indices move, never the teams. Example: points 3,7,7,1
	/// become 7,7,3,1, with the two 7s in their original order.
	/// </summary>
	private void OrderFunction(int start, int length, Func<TournamentTeam, TournamentTeam> projector, Func<TournamentTeam, TournamentTeam, int> OrderAction)
	{
		for (int i = start + 1; i < start + length; i++)
		{
			for (int j = i; j > start && OrderAction(projector(Teams[GroupHierarchy[j - 1]]), projector(Teams[GroupHierarchy[j]])) < 0; j--)
			{
				int swap;
				
				swap = GroupHierarchy[j - 1];
				
				GroupHierarchy[j - 1] = GroupHierarchy[j];
				
				GroupHierarchy[j] = swap;
			}
		}
	}
	
	/// <summary>
	/// Walks a range already sorted with the same comparer and calls ifEqualsAction(from, count)
	/// for each run of two or more equal values, so the next tie-breaker sorts only that run.
	/// Example: points 7,4,4,4 from start 0 give one call, (1,3); a run of one team gives no call.
	/// </summary>
	private void EqualComparerFunction(int start, int length, Func<TournamentTeam, TournamentTeam> projector, Func<TournamentTeam, TournamentTeam, int> OrderAction, Action<int, int> ifEqualsAction)
	{
		int rangeStart;
		
		rangeStart = start;
		
		for (int i = start + 1; i < start + length; i++)
		{
			// Comparing with the run's first element is enough because the range is sorted. The
			// callback only reorders positions already passed, all equal under this comparer, so
			// later comparisons are unaffected.
			if (OrderAction(projector(Teams[GroupHierarchy[rangeStart]]), projector(Teams[GroupHierarchy[i]])) != 0)
			{
				if (rangeStart < i - 1)
				{
					ifEqualsAction(rangeStart, i - rangeStart);
				}
				
				rangeStart = i;
			}
		}
		
		// This closes the last run, which the loop never does; no call is made when the final
		// element stands alone.
		if (rangeStart != start + length - 1)
		{
			ifEqualsAction(rangeStart, start + length - rangeStart);
		}
	}
	
	/// <summary>
	/// The list form of the same stable, highest-first sort, used on thirdPlaceTeams.
	/// </summary>
	private void OrderFunction(List<TournamentTeam> list, int start, int length, Func<TournamentTeam, TournamentTeam, int> OrderAction)
	{
		for (int i = start + 1; i < start + length; i++)
		{
			for (int j = i; j > start && OrderAction(list[j - 1], list[j]) < 0; j--)
			{
				TournamentTeam swap;
				
				swap = list[j - 1];
				
				list[j - 1] = list[j];
				
				list[j] = swap;
			}
		}
	}
	
	/// <summary>
	/// The list form of the run detection, with the same run rules as the GroupHierarchy version.
	/// </summary>
	private void EqualComparerFunction(List<TournamentTeam> list, int start, int length, Func<TournamentTeam, TournamentTeam, int> OrderAction, Action<int, int> ifEqualsAction)
	{
		int rangeStart;
		
		rangeStart = start;
		
		for (int i = start + 1; i < start + length; i++)
		{
			if (OrderAction(list[rangeStart], list[i]) != 0)
			{
				if (rangeStart < i - 1)
				{
					ifEqualsAction(rangeStart, i - rangeStart);
				}
				
				rangeStart = i;
			}
		}
		
		if (rangeStart != start + length - 1)
		{
			ifEqualsAction(rangeStart, start + length - rangeStart);
		}
	}
	
	private void OrderByPoints(int start, int length)
	{
		// The chain runs points, goal difference, goals scored, then head-to-head points, goal
		// difference and goals among the level teams only. Each step sorts only runs that are
		// still level after the step before.
		OrderFunction(start, length, TeamProjector, PointComparer);
		
		EqualComparerFunction(start, length, TeamProjector, PointComparer, OrderByGoalDiff);
	}
	
	private void OrderByGoalDiff(int start, int length)
	{
		if (!AllowOrderByGoalDiff)
		{
			return ;
		}
		
		OrderFunction(start, length, TeamProjector, GoalDiffComparer);
		
		EqualComparerFunction(start, length, TeamProjector, GoalDiffComparer, OrderByGoalFor);
	}
	
	private void OrderByGoalFor(int start, int length)
	{
		if (!AllowOrderByGoalFor)
		{
			return ;
		}
		
		OrderFunction(start, length, TeamProjector, GoalForComparer);
		
		EqualComparerFunction(start, length, TeamProjector, GoalForComparer, OrderByPointsBetweenTeams);
	}
	
	/// <summary>
	/// Breaks ties from match results among the level teams only. It builds a mini-table in
	/// validTeams from the matches they played against each other, then ranks on it.
	/// </summary>
	private void OrderByPointsBetweenTeams(int start, int length)
	{
		HashSet<MatchHistory> matchesBetween;
		
		matchesBetween = new HashSet<MatchHistory>();
		
		validTeams.Clear();
		
		for (int i = start; i < start + length; i++)
		{
			TournamentTeam team;
			
			// These are fresh teams carrying only the ID; FillStatistic below builds their figures
			// from the mutual matches alone.
			team = new TournamentTeam {
				ID = Teams[GroupHierarchy[i]].ID
			};
			
			validTeams.Add(team);
		}
		
		for (int j = start; j < start + length; j++)
		{
			// The level teams' own HistoryIDs contain every match between them. Both teams list
			// each such match, and the HashSet keeps one copy, so it is counted once.
			for (int k = 0; k < Teams[GroupHierarchy[j]].HistoryIDs.Count; k++)
			{
				MatchHistory match;
				match = History[Teams[GroupHierarchy[j]].HistoryIDs[k]];
				
				if (validTeams.Any((TournamentTeam p) => {return p.ID == match.TeamA;}) 
				    && validTeams.Any((TournamentTeam p) => {return p.ID == match.TeamB;}))
				{
					matchesBetween.Add(match);
				}
			}
		}
		
		foreach (MatchHistory historyItem in matchesBetween)
		{
			FillStatistic(
				validTeams.Find((TournamentTeam p) => {return p.ID == historyItem.TeamA;}), 
				validTeams.Find((TournamentTeam p) => {return p.ID == historyItem.TeamB;}), 
				historyItem);
		}
		
		// The deeper steps keep using this validTeams, so a smaller run that is still level is
		// ranked on results against the whole original tied set, not on a table rebuilt for that
		// run.
		OrderFunction(start, length, Tournament.ValidTeamProjector, Tournament.PointComparer);
		
		EqualComparerFunction(start, length, Tournament.ValidTeamProjector, Tournament.PointComparer, OrderByGoalDiffBetweenTeams);
	}
	
	private void OrderByGoalDiffBetweenTeams(int start, int length)
	{
		OrderFunction(start, length, Tournament.ValidTeamProjector, Tournament.GoalDiffComparer);
		
		EqualComparerFunction(start, length, Tournament.ValidTeamProjector, Tournament.GoalDiffComparer, OrderByGoalForBetweenTeams);
	}
	
	private void OrderByGoalForBetweenTeams(int start, int length)
	{
		// This is the last step, so teams still level stay in slot order.
		OrderFunction(start, length, Tournament.ValidTeamProjector, Tournament.GoalForComparer);
	}
	
	private void InitializeGroupInfo(int group)
	{
		for (int i = 0; i < TeamsInGroup; i++)
		{
			// Example: group 2 sets GroupHierarchy[8..11] to 8, 9, 10, 11.
			GroupHierarchy[group * TeamsInGroup + i] = group * TeamsInGroup + i;
		}
	}
	
	public int SimulateMatchNoStat(int teamAIndex, int teamBIndex, bool skipPlayerTeam)
	{
		// The knockout form: no statistics are filled and draws are not allowed.
		return SimulateMatch(Teams[teamAIndex], Teams[teamBIndex], skipPlayerTeam, false, false, -1, -1, false);
	}
	
	public int SimulateMatchNoStat(int teamAIndex, int teamBIndex, int scoreA = -1, int scoreB = -1)
	{
		// Takes explicit scores; the default of -1 lets that side's goals be random.
		return SimulateMatch(Teams[teamAIndex], Teams[teamBIndex], false, false, false, scoreA, scoreB, false);
	}
	
	public int SimulateMatchWithTeamID(int teamAID, int teamBID, int scoreA = -1, int scoreB = -1)
	{
		TournamentTeam teamA;
		
		// Finds teams by ID rather than by slot, then plays a group-style match with statistics
		// and draws allowed.
		teamA = Teams.Find((TournamentTeam p) => {return p.ID == teamAID;}, 0);
		
		TournamentTeam teamB;
		
		teamB = Teams.Find((TournamentTeam p) => {return p.ID == teamBID;}, 0);
		
		return SimulateMatch(teamA, teamB, false, true, true, scoreA, scoreB, false);
	}
	
	public int SimulateMatch(int teamAIndex, int teamBIndex, int scoreA = -1, int scoreB = -1)
	{
		return SimulateMatch(Teams[teamAIndex], Teams[teamBIndex], false, true, true, scoreA, scoreB, false);
	}
	
	/// <summary>
	/// Appends one match to History and returns its index, or returns -1 with nothing recorded when
	/// skipPlayerTeam is set and the player's team is involved. Both teams' HistoryIDs get the
	/// index even when fillStat is false.
	/// </summary>
	public int SimulateMatch(TournamentTeam teamA, TournamentTeam teamB, bool skipPlayerTeam = false, bool fillStat = true, bool allowDraw = true, int scoreA = -1, int scoreB = -1, bool winPlayerTeam = false)
	{
		if (skipPlayerTeam)
		{
			if (teamA.ID == PlayerTeamIndex || teamB.ID == PlayerTeamIndex)
			{
				return -1;
			}
		}
		
		int count;
		
		// History.Count before the Add is the index the new entry will take.
		count = History.Count;
		
		MatchHistory matchHistory;
		
		matchHistory = new MatchHistory {
			TeamA = teamA.ID,
			TeamB = teamB.ID,
			ScoreA = ((scoreA < 0) ? teamA.RandomGoals : scoreA),
			ScoreB = ((scoreB < 0) ? teamB.RandomGoals : scoreB)
		};
		
		// Lifts the player's score to one above the opponent's. Example: the player is TeamA and
		// it is 1-2, so it becomes 3-2. A player win can then no longer be a draw.
		if (winPlayerTeam)
		{
			if (matchHistory.TeamA == PlayerTeamIndex && matchHistory.ScoreA <= matchHistory.ScoreB)
			{
				matchHistory.ScoreA = matchHistory.ScoreB + 1;
			}
			else if (matchHistory.TeamB == PlayerTeamIndex && matchHistory.ScoreB <= matchHistory.ScoreA)
			{
				matchHistory.ScoreB = matchHistory.ScoreA + 1;
			}
		}
		
		History.Add(matchHistory);
		
		if (!allowDraw && matchHistory.ScoreA == matchHistory.ScoreB)
		{
			// A level score such as 1-1 becomes 2-1 or 1-2, as RandomExtension.Boolean decides.
			if (RandomExtension.Boolean())
			{
				matchHistory.ScoreA++;
			}
			else
			{
				matchHistory.ScoreB++;
			}
		}
		
		teamA.HistoryIDs.Add(count);
		
		teamB.HistoryIDs.Add(count);
		
		if (fillStat)
		{
			FillStatistic(teamA, teamB, matchHistory);
		}
		
		return count;
	}
	
	/// <summary>
	/// Adds one result to both teams. Example: a 2-1 win gives A Played+1, GF+2, GA+1, Won+1 and B
	/// Played+1, GF+1, GA+2, Lost+1, with points taken from TeamAPoints and TeamBPoints. It updates
	/// both the real teams and the validTeams copies used for head-to-head ranking.
	/// </summary>
	public void FillStatistic(TournamentTeam teamA, TournamentTeam teamB, MatchHistory history)
	{
		teamA.Played++;
		
		teamA.GF += history.ScoreA;
		
		teamA.GA += history.ScoreB;
		
		teamA.Points += history.TeamAPoints;
		
		teamB.Played++;
		
		teamB.GF += history.ScoreB;
		
		teamB.GA += history.ScoreA;
		
		teamB.Points += history.TeamBPoints;
		
		if (history.Draw)
		{
			teamA.Drawn++;
			
			teamB.Drawn++;
		}
		else if (history.TeamAWon)
		{
			teamA.Won++;
			
			teamB.Lost++;
		}
		else
		{
			teamA.Lost++;
			
			teamB.Won++;
		}
	}
}
