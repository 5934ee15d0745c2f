/// <summary>
/// Lists the phases of an attacking play, with None for no phase.
/// </summary>
public enum AttackingGameModeEnum
{
    Attacking,
    GettingReady,
    WaitingForBigGate,
    Shooting,
    BallShooted,
    None
}
