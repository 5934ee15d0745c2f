/*
 * Protobuf-serialized per-team totals for matches played, wins, goals, cards and trophies.
 */
using ProtoBuf;

[ProtoContract]
public class TeamStat
{
	[ProtoMember(1)]
	public int TeamID;

	[ProtoMember(2)]
	public int Played;

	[ProtoMember(3)]
	public int Wins;

	[ProtoMember(4)]
	public int Goals;

	[ProtoMember(5)]
	public int CardsCollected;

	[ProtoMember(6)]
	public int TrophiesWon;

}
