/// <summary>
/// Object helpers for log lines.
/// </summary>
public static class ObjectExtension
{
    /// <summary>
    /// "null" or "not null", to tell in a log line whether a reference was set.
    /// </summary>
    public static string PrintIsNull(this object obj)
    {
        return obj == null ? "null" : "not null";
    }
}
