using System;
using System.Collections;
using System.Collections.Generic;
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

    private readonly Dictionary<string, Coroutine> keyedInvokes = new Dictionary<string, Coroutine>();

    private void OnApplicationPause(bool pause)
    {
        if (OnApplicationPauseEvent != null)
            OnApplicationPauseEvent(pause);
    }

    /// <summary>
    /// Runs the action after the delay (in real time when unscaled). An invoke with a key replaces
    /// the pending one of the same key.
    /// </summary>
    public static void Invoke(Action action, float delay, string key, bool unscaled)
    {
        CoroutineHandler handler = Instance;
        Coroutine pending;
        if (!string.IsNullOrEmpty(key) && handler.keyedInvokes.TryGetValue(key, out pending))
            handler.StopCoroutine(pending);

        Coroutine started = handler.StartCoroutine(InvokeCoroutine(action, delay, unscaled));
        if (!string.IsNullOrEmpty(key))
            handler.keyedInvokes[key] = started;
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
