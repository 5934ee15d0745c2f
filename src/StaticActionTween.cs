/*
 * Implements ITweenValue as a struct holding a callback and an opaque invoker, so each step calls
 * action(invoker, progress) and state travels without a capturing lambda. Start fills one in,
 * calls Init on the runner and hands it to StartTween, where it is boxed as an ITweenValue.
 */
using System;
using RalroRo.Helpers;
using UnityEngine;
using UnityEngine.Events;

public struct StaticActionTween : ITweenValue
{
    private float m_Duration;

    public float duration
    {
        get { return m_Duration; }
        set { m_Duration = value; }
    }

    private bool m_IgnoreTimeScale;

    public bool ignoreTimeScale
    {
        get { return m_IgnoreTimeScale; }
        set { m_IgnoreTimeScale = value; }
    }

    private object invoker;
    private Action<object, float> action;

    private bool m_late;

    public bool late
    {
        get { return m_late; }
        set { m_late = value; }
    }

    private Action<object,float> finishAction;

    public void TweenValue(float floatPercentage)
    {
        if (!ValidTarget())
        {
            return;
        }

        if (action != null)
            action(invoker, floatPercentage);
    }

    public bool ValidTarget()
    {
        return true;
    }

    public void Finished()
    {
        // The finish callback receives the value the run ended at: 1 forwards, 0 after a reverse run.
        if (finishAction != null)
            finishAction(invoker, duration > 0 ? 1 : 0);
    }

     /// <summary>
     /// A null runner variable is filled with a pooled runner through the ref; a non-null one is
     /// reused, and StartTween cancels its current run. By default the tween ignores time scale and
     /// runs in Update; a negative duration plays it in reverse.
     /// </summary>
     public static void Start( ref ActionTweenRunner tweenRunner, Action<object, float> action, object invoker, float duration = 1.0f, Action<object, float> onfinish = null, bool unscaled = true, bool late = false)
    {
        if (tweenRunner == null)
        {
            tweenRunner = ActionTweenRunner.Get();
        }

        var newTweenInfo = new StaticActionTween();
        newTweenInfo.duration = duration;
        newTweenInfo.invoker = invoker;
        newTweenInfo.ignoreTimeScale = unscaled;
        newTweenInfo.action = action; 
        newTweenInfo.finishAction = onfinish;
        newTweenInfo.late = late;

        tweenRunner.Init();
        tweenRunner.StartTween(newTweenInfo);
    }
}
