/// <summary>
/// Five cube colours as an enum with default values zero to four.
/// </summary>
public enum CubeType
{
    Green,
    Red,
    Blue,
    White,
    Black
}
