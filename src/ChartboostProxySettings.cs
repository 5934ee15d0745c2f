/// <summary>
/// Settings asset of the Chartboost proxy: whether it is on and allowed on this platform.
/// </summary>
public class ChartboostProxySettings : ProxySettingsBase<ChartboostProxySettings>
{
}
