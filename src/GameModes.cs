/// <summary>
/// Two game mode values, RTWC and Free, numbered zero and one.
/// </summary>
public enum GameModes
{
    RTWC,
    Free,
}
