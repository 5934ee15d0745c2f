/// <summary>
/// Implements ISocialManagerFactory with empty methods, so both posting calls do nothing.
/// </summary>
public class SocialManagerWin8Client : ISocialManagerFactory
{
	#region ISocialManagerFactory implementation

	public void PostToTwitter (string postText)
	{
	}

	public void PostToFacebook (string postText)
	{
	}

	#endregion
}
