/// <summary>
/// Inspector-edited Facebook options. The class holds data only, with no behaviour.
/// </summary>
public class FacebookProxySettings : ProxySettingsBase<FacebookProxySettings>
{
    public bool InitAndLogin;

    public bool GetNameAfterLogin;

    public bool GetEmailAfterLogin;

    public bool GetFriendsAfterLogin;
    /// <summary>
    /// Get this Token from Facebook: https://developers.facebook.com/docs/facebook-login/access-tokens/#apptokens -> App Tokens
    /// </summary>
    public string AppToken;
}
