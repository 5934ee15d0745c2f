/*
 * An achievements backend that sends nothing anywhere: Report writes the achievement ID and
 * percentage to the Unity console, Rescape writes one fixed line, and GenerateFilesGUI does
 * nothing.
 */
using UnityEngine.UI;
using UnityEngine;
using SimpleJSON;

public class AchievementsDummyClient : RalroRo.AchievementsFactory
{
    /// <summary>
    /// Logs reports instead of sending them.
    /// </summary>
    public void Report(RalroRo.Achievement achievement, float percentage)
    {
        Debug.Log("Dummy - Achievement report: " + achievement.ID + " Percentage: " + percentage);
    }

    public void Rescape()
    {
        Debug.Log("Dummy - Rescape");
    }

    public void GenerateFilesGUI()
    {
    }
}
