using RalroRo.Settings.Component;

/// <summary>
/// Addresses of the game's web server.
/// </summary>
public static class URLHelper
{
    /// <summary>
    /// The game server of the settings (the host and port WebSocketProxySettings select, over HTTP)
    /// followed by the app's store id, e.g. "http://127.0.0.1:8765/com.example.game".
    /// </summary>
    public static string BaseGamesURLWithBundle
    {
        get
        {
            WebSocketEntry entry = WebSocketProxySettings.Instance.CurrentEntry;
            return "http://" + entry.URL + ":" + entry.Port + "/" + ScriptableObjectBase<ComponentSettings>.Instance.AndroidStoreID;
        }
    }
}
