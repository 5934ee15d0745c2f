/// <summary>
/// Declares no members; everything comes from the RalroRoSingleton base.
/// </summary>
public class Menu : RalroRoSingleton<Menu>
{
}
