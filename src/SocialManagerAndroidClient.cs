/*
 * Android implementation of ISocialManagerFactory used by SocialManager; every method body is
 * empty, so posts go nowhere.
 */
using UnityEngine;

public class SocialManagerAndroidClient : ISocialManagerFactory
{

    private static string currPostText;

    public SocialManagerAndroidClient()
    {
    }

    public void PostToTwitter(string postText)
    {
    }

    public void PostToFacebook(string postText)
    {
    }

    void PostToFacebookWall(string postText)
    {
    }
}
