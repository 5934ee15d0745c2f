/*
 * Protobuf-serialized match result whose outcome and league points come from comparing the two
 * scores.
 */
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class MatchHistory
{
	[ProtoMember(1)]
	public int TeamA;

	[ProtoMember(2)]
	public int TeamB;

	[ProtoMember(3)]
	public int ScoreA;

	[ProtoMember(4)]
	public int ScoreB;

	public bool TeamAWon {
		get {
			return ScoreA > ScoreB;
		}
	}

	public bool TeamBWon {
		get {
			return ScoreA < ScoreB;
		}
	}

	public bool Draw {
		get {
			return ScoreA == ScoreB;
		}
	}

	/// <summary>
	/// Uses three points for a win, one for a draw and none for a loss. For example, 2–1 gives A 3
	/// and B 0, and 1–1 gives each 1.
	/// </summary>
	public int TeamAPoints {
		get {
			return Draw ? 1 : TeamAWon ? 3 : 0;
		}
	}

	public int TeamBPoints {
		get {
			return Draw ? 1 : TeamBWon ? 3 : 0;
		}
	}
}
