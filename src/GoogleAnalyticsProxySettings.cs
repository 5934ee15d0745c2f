/// <summary>
/// Settings asset of the GoogleAnalytics proxy: whether it is on and allowed on this platform.
/// </summary>
public class GoogleAnalyticsProxySettings : ProxySettingsBase<GoogleAnalyticsProxySettings>
{
}
