/*
 * Protobuf-serialized record of a knockout pairing and its history slot.
 */
using ProtoBuf;

[ProtoContract]
public class KnockoutHistory
{
	[ProtoMember(1)]
	public int TeamA;

	[ProtoMember(2)]
	public int TeamB;

	[ProtoMember(3)]
	public int HistoryIndex;

	/// <summary>
	/// A HistoryIndex of zero or below counts as unfinished.
	/// </summary>
	public bool IsFinished {
		get {
			return HistoryIndex > 0;
		}
	}
}
