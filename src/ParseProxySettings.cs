/// <summary>
/// Settings asset of the Parse proxy: whether it is on and allowed on this platform.
/// </summary>
public class ParseProxySettings : ProxySettingsBase<ParseProxySettings>
{
}
