/*
 * Protobuf-serialized tournament standings row for one team, linked to its catalog entry by ID.
 */
using System.Collections.Generic;
using ProtoBuf;

[DeepClone]
[ProtoContract]
public class TournamentTeam
{
	[ProtoMember(1)]
	public int ID;

	[ProtoMember(2)]
	public int Played;

	[ProtoMember(3)]
	public int Won;

	[ProtoMember(4)]
	public int Drawn;

	[ProtoMember(5)]
	public int Lost;

	[ProtoMember(6)]
	public int GF;

	[ProtoMember(7)]
	public int GA;

	[ProtoMember(8)]
	public int Points;

	/// <summary>
	/// Protobuf identifies fields by their numbers, so 10 after 9 in the source order changes
	/// nothing.
	/// </summary>
	[ProtoMember(10)]
	public int GroupId;

	[ProtoMember(9)]
	public List<int> HistoryIDs = new List<int>();

	public TeamEntry Entry {
		get {
			return TeamCatalog.Instance.Teams [ID];
		}
	}

	public int GD {
		get {
			// Goal difference, for example 7 scored and 3 conceded gives 4.
			return GF - GA;
		}
	}

	public int RandomGoals {
		get {
			// Higher class indices widen the range. Class 2 passes the bounds 0 and 6.
			return RandomExtension.Range (0, Entry.ClassIndex + 4);
		}
	}

}
