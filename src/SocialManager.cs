/*
 * Sends posting calls to one ISocialManagerFactory, fixed to SocialManagerAndroidClient, whose
 * method bodies are empty, so posting has no visible effect. Functions lists both method names as
 * strings.
 */
using UnityEngine;

public interface ISocialManagerFactory
{
    void PostToTwitter(string postText);
    void PostToFacebook(string postText);
}

public static class SocialManager
{
    public const string PostToTwitterMethodName = "PostToTwitter";
    public const string PostToFacebookMethodName = "PostToFacebook";

    public static string[] Functions = new string [] { PostToTwitterMethodName, PostToFacebookMethodName};

    private static readonly ISocialManagerFactory factory = new SocialManagerAndroidClient();

    public static void PostToTwitter(string postText)
    {
        factory.PostToTwitter(postText);
    }

    public static void PostToFacebook(string postText)
    {
        factory.PostToFacebook(postText);
    }
}
