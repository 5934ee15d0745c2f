/// <summary>
/// Base proxy setting for typical settings.
/// </summary>
public interface IProxySettingsBase
{
    bool Enabled { get; }
    bool Allowed { get; }
}
