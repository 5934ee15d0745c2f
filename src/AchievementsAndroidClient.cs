/*
 * Sends achievement progress to the platform achievement service through GameCenterProxy. Nothing
 * is sent unless the player is authenticated. Only a percentage of at least 1 triggers a report,
 * and then full progress (100) is reported under the achievement's GoogleID. The result of the
 * call is logged from its callback.
 */
using UnityEngine.UI;
using UnityEngine;
using SimpleJSON;

public class AchievementsAndroidClient : RalroRo.AchievementsFactory
{
    private const bool LogEnabled = true;

    private static void Log(string msg)
    {
        Debug.Log(msg);
    }

    public void Report(RalroRo.Achievement achievement, float percentage)    
    {
        if (GameCenterProxy.IsAuthenticated)
        {
            Log(achievement.ID + ": " + percentage);
            // Achievements.Consume passes Completition * 100, which is 100 for a completed
            // achievement.
            if (percentage >= 1f)
            {
                Log((string)achievement.Name + " earned. Starting report!");
                GameCenterProxy.ReportProgress(achievement.PlatformID.GoogleID, 100.0f, (result) =>
                {
                    Log((string)achievement.Name + " status: " + (result ? "Reported achievement" : "Failed to report achievement"));
                });
            }
        }
    }
}
