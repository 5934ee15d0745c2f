/// <summary>
/// Adds no members of its own; everything comes from RalroRoSingleton.
/// </summary>
public class Shop : RalroRoSingleton<Shop>
{
}
