/// <summary>
/// Scene names in build order.
/// </summary>
public class BuildSettings
{
	public static string[] Scenes = new string[]
	{
        "Startup",
        "1derlogo",
        "Menu_New",
        "Loading",
        "Test"
	};
}
