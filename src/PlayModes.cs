/// <summary>
/// Play modes: full tournament, quick tournament or friendly match.
/// </summary>
public enum PlayModes
{
    Tournament,
    QuickTournament,
    Friendly
}
