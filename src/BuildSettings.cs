/// <summary>
/// Holds scene names as strings in one shared static array, in fixed order.
/// </summary>
public class BuildSettings
{
    public static string[] Scenes = new string[] {
        "Startup",
        "1derlogo",
        "Menu_New",
        "Loading",
        "main",
        "Loading_Menu",
        "Test",
        "Menu2"
    }; 
}
