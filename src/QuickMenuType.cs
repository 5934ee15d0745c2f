/// <summary>
/// Quick menu kinds, main or play, as a two-value enum.
/// </summary>
public enum QuickMenuType
{
    Main,
    Play
}
