using System;
using System.Collections;
using RalroRo.Attributes;
using UnityEngine;

/// <summary>
/// Persistent host for coroutines of code that is not a behaviour. It relays the application's
/// pause to OnApplicationPauseEvent and runs delayed actions.
/// </summary>
[RalroRoSingleton(DontDestroyOnLoad = true)]
public class CoroutineHandler : RalroRoSingleton<CoroutineHandler>
{
    public static event Action<bool> OnApplicationPauseEvent;

    private void OnApplicationPause(bool pause)
    {
        if (OnApplicationPauseEvent != null)
            OnApplicationPauseEvent(pause);
    }

    /// <summary>
    /// Runs the action after the delay (in real time when unscaled).
    /// </summary>
    public static void Invoke(Action action, float delay, string key, bool unscaled)
    {
        Instance.StartCoroutine(InvokeCoroutine(action, delay, unscaled));
    }

    private static IEnumerator InvokeCoroutine(Action action, float delay, bool unscaled)
    {
        if (delay <= 0f)
            yield return null;
        else if (unscaled)
            yield return new WaitForSecondsRealtime(delay);
        else
            yield return new WaitForSeconds(delay);

        action();
    }
}
