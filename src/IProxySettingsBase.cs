/// <summary>
/// Base proxy setting for typical settings.
/// </summary>
public interface IProxySettingsBase
{
    /// <summary>
    /// IsEnabled and Allowed are separate read-only flags that implementers report independently.
    /// </summary>
    bool IsEnabled { get; }
    bool Allowed { get; }
}
