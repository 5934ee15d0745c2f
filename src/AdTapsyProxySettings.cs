/// <summary>
/// Settings asset of the AdTapsy proxy: the app id it starts with.
/// </summary>
public class AdTapsyProxySettings : ProxySettingsBase<AdTapsyProxySettings>
{
    public string AndroidAppId;
}
