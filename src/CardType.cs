/// <summary>
/// Three card colours with explicit integer values zero through two.
/// </summary>
public enum CardType : int
{
    Yellow = 0,
    Green = 1,
    Red = 2
}
