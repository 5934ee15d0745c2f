/// <summary>
/// Defending phases, from getting ready through the kick, plus None.
/// </summary>
public enum DefendingGameModeEnum
{
    GettingReady,
    WaitingForKick,
    Defending,
    None
}
