/// <summary>
/// Kinds of in-game actions, ordered from goal kicks to defense.
/// </summary>
public enum IngameActionEnum
{
	SuperGoalKick = 0,
	SimpleGoalKick = 1,
	Complaint = 2,
	SuperTrick = 3,
	SimpleTrick = 4,
	Defense = 5
}
