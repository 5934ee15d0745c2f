/// <summary>
/// Settings asset of the Combre proxy: whether it is on and allowed on this platform.
/// </summary>
public class CombreProxySettings : ProxySettingsBase<CombreProxySettings>
{
}
