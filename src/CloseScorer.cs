using UnityEngine;
using ActionManagment;

/// <summary>
/// Near-miss triggers within 0.2 seconds are counted and checked together by one delayed job.
/// </summary>
public class CloseScorer : MonoBehaviour
{
    public bool Single;

    public const float CheckDuration = 0.2f;

    private static int SingleScore;
    private static int DoubleScore;

    private static JobCancellationToken OnWaitForAddPointsToken;

    public static void OnWaitForAddPoints()
    {
        if (GameControl.IsGameOver)
        {
            return;
        }

        if (DoubleScore >= 2)
        {
        }
        else if (SingleScore >= 1)
        {
        }
    }

    public static void DisableClosePoints()
    {
        OnWaitForAddPointsToken.Cancel();
    }


    private void OnTriggerEnter()
    {
        if (GameControl.IsInvulnerable)
        {
            return;
        }
        // Only the first trigger starts the window, with the counts of the last one cleared; later
        // ones within 0.2 seconds only add to the counts.
        if (!OnWaitForAddPointsToken.isRunning)
        {
            SingleScore = 0;
            DoubleScore = 0;
            OnWaitForAddPointsToken = ActionManager.CancelableAction(OnWaitForAddPoints, CheckDuration);
        }
        if (Single)
        {
            SingleScore += 1;
        }
        else
        {
            DoubleScore += 1;
        }
    }
}
