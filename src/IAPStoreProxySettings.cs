using System.Collections.Generic;

/// <summary>
/// Settings asset of the store proxy: the Google Play licence key and the products it sells.
/// </summary>
public class IAPStoreProxySettings : ProxySettingsBase<IAPStoreProxySettings>
{
    public string GooglePlayId;
    public List<IAPStoreProduct> Products = new List<IAPStoreProduct>();
}
