/// <summary>
/// IsInternetAvailable reflects only what the OS reports, not whether the analytics endpoint can be
/// reached.
/// </summary>
public interface IGoogleAnalytics
{
    /// <summary>
    /// Gets the tracking ID from the project.
    /// </summary>
    string TrackingID { get; }

    /// <summary>
    /// Gets the name of your application.
    /// </summary>
    string AppName { get; }

    /// <summary>
    /// Gets the version of the application.
    /// </summary>
    string AppVersion { get; }

    /// <summary>
    /// Callback to indicate whether or not the OS detects an internet connection.
    /// </summary>
    bool IsInternetAvailable { get; }

    /// <summary>
    /// Callback for the holder of the AnalyticsEventEntries
    /// </summary>
    AnalyticsHolder Holder { get; }

    /// <summary>
    /// Start coroutine to send a RESTful request.
    /// </summary>
    /// <param name="url">The URL to send the request to.</param>
    void Send(string url);

    /// <summary>
    /// Start coroutine to send a RESTful request with the provided content.
    /// </summary>
    /// <param name="url">The URL to send the request to.</param>
    /// <param name="content">The content to include in the request.</param>
    void Send(string url, byte[] content);
}
