using System;
using UnityEngine;

/// <summary>
/// Tween of one float action from 0 to 1 (or from 1 to 0 for a negative duration) on an
/// ActionTweenRunner, with an optional finish action. A tween started with a behaviour stops
/// acting once that behaviour is destroyed.
/// </summary>
public struct ActionTween : ITweenValue
{
    private MonoBehaviour target;
    private Action<float> action;
    private Action finishAction;

    public float duration { get; set; }
    public bool ignoreTimeScale { get; set; }
    public bool late { get; set; }

    public void TweenValue(float floatPercentage)
    {
        if (!ValidTarget())
        {
            return;
        }

        if (action != null)
            action(floatPercentage);
    }

    public bool ValidTarget()
    {
        return ReferenceEquals(target, null) || target != null;
    }

    public void Finished()
    {
        if (finishAction != null && ValidTarget())
            finishAction();
    }

    public static void Start(MonoBehaviour invoker, ref ActionTweenRunner tweenRunner, Action<float> action, float duration, Action onFinish = null)
    {
        if (tweenRunner == null)
        {
            tweenRunner = ActionTweenRunner.Get();
        }

        var newTweenInfo = new ActionTween();
        newTweenInfo.duration = duration;
        newTweenInfo.target = invoker;
        newTweenInfo.ignoreTimeScale = true;
        newTweenInfo.action = action;
        newTweenInfo.finishAction = onFinish;

        tweenRunner.Init(invoker);
        tweenRunner.StartTween(newTweenInfo);
    }

    public static void Start(ref ActionTweenRunner tweenRunner, Action<float> action, float duration)
    {
        Start(null, ref tweenRunner, action, duration);
    }
}
