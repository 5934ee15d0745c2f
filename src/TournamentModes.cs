/// <summary>
/// Tournament modes Classic and All, valued zero and one.
/// </summary>
public enum TournamentModes
{
    Classic,
    All
}
