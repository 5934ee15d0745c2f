/*
 * An achievements backend that sends nothing: its one method writes to the Unity console. Its
 * static field holds a request template whose two format placeholders take a path ID and an access
 * token.
 */
using UnityEngine.UI;
using UnityEngine;
using SimpleJSON;

public class AchievementsFacebookClient : RalroRo.AchievementsFactory
{
    private static string AchivementsURL = "https://graph.facebook.com/v2.2/{0}/achievements?access_token={1}&format=json&method=get&pretty=1&suppress_http_code=1";

    /// <summary>
    /// Only logs the achievement ID and percentage.
    /// </summary>
    public void Report(RalroRo.Achievement achievement, float percentage)
    {
        Debug.Log("Achievement post: " + achievement.ID + " Percentage: " + percentage);
    }
}
