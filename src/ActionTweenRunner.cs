/*
 * Drives one ITweenValue per run by registering a per-frame callback with ActionManager, which
 * advances elapsed time in Update or LateUpdate and feeds a 0 to 1 progress to TweenValue until
 * the run completes, then calls Finished. A positive duration plays forward from 0 to 1; a zero or
 * negative one rewinds from 1 to 0. Init must run before StartTween to fix the starting progress,
 * and Init with a MonoBehaviour is needed before StartTweenCoroutine. Runners taken from the
 * static pool return to it themselves when a run finishes or Stop is called.
 */
using System.Collections;
using System;
using RalroRo.Helpers;
using UnityEngine;
using UnityEngine.Events;
using ActionManagment;

public class ActionTweenRunner
{
    protected MonoBehaviour m_CoroutineContainer;
    protected JobCancellationToken token;

    //Static Pool part
    private static readonly ObjectPool<ActionTweenRunner> s_ActionTweenRunnerPool = new
        ObjectPool<ActionTweenRunner>(l => l.fromPool = true, l => l.Reset());

    public ActionTweenRunner()
    { }
    
    public static ActionTweenRunner Get()
    {
        return s_ActionTweenRunnerPool.Get();
    }
    
    public static void Release(ActionTweenRunner toRelease)
    {
        s_ActionTweenRunnerPool.Release(toRelease);
    }

    public bool fromPool = false;
    public bool continuous = false;
    public bool skippable = false;

    private bool m_isRunning;

    public bool isRunning
    {
        get { return m_isRunning; }
    }

    public float percentage;
    private float startPercentage;

    /// <summary>
    /// Leaves fromPool, tweenInfo and token as they are but clears the container, so a reused
    /// runner needs Init(container) again before StartTweenCoroutine.
    /// </summary>
    public void Reset()
    {
        m_CoroutineContainer = null;
        continuous = false;
        skippable = false;
        m_isRunning = false;
        percentage = 0;
        startPercentage = 0;
        duration = 0;
        elapsedTime = 0;
    }

    private float duration;
    private float elapsedTime;
    private ITweenValue tweenInfo;

    /// <summary>
    /// One static delegate that takes the runner as its argument serves every instance, so
    /// registering an update creates no per-runner closure.
    /// </summary>
    static System.Action<ActionTweenRunner> ForwardUpdate = runner => runner.OnForwardUpdate();
    void OnForwardUpdate()
    {
        // Each frame either advances time or finishes. It finishes once elapsed time reaches
        // duration, or at once for a skippable tween on a frame with a click or key press,
        // snapping to the end value. Example: duration 2, deltaTime 0.5 gives 0.25, 0.5, 0.75 and
        // 1.0, and the next frame finishes.
        if (elapsedTime < duration)
        {
            if (!skippable || !(Input.GetMouseButtonDown(0) || Input.anyKeyDown))
            {
                elapsedTime += tweenInfo.ignoreTimeScale ?
                Time.unscaledDeltaTime
                : Time.deltaTime;

                percentage = Mathf.Clamp01(elapsedTime / duration);
                tweenInfo.TweenValue(percentage);
                return;
            }
        }

        token.Cancel();

        percentage = 1.0f;
        tweenInfo.TweenValue(1.0f);
        m_isRunning = false;
        tweenInfo.Finished();

        if (fromPool)
            s_ActionTweenRunnerPool.Release(this);
    }

    static System.Action<ActionTweenRunner> RewindUpdate = runner => runner.OnRewindUpdate();
    void OnRewindUpdate()
    {
        if (elapsedTime < duration)
        {
            if (!skippable || !(Input.GetMouseButtonDown(0) || Input.anyKeyDown))
            {
                elapsedTime += tweenInfo.ignoreTimeScale ?
                Time.unscaledDeltaTime
                : Time.deltaTime;

                percentage = 1 - Mathf.Clamp01(elapsedTime / duration);
                tweenInfo.TweenValue(percentage);
                return;
            }
        }

        token.Cancel();

        percentage = 0f;
        tweenInfo.TweenValue(0f);
        m_isRunning = false;
        tweenInfo.Finished();

       
        if (fromPool)
            s_ActionTweenRunnerPool.Release(this);
    }

    static System.Action<object> ForwardLateUpdate = runner => ((ActionTweenRunner)runner).OnForwardUpdate();
    static System.Action<object> RewindLateUpdate = runner => ((ActionTweenRunner)runner).OnRewindUpdate();

    /// <summary>
    /// A continuous runner resumes from its current percentage, otherwise from 0; the MonoBehaviour
    /// stored here hosts StartTweenCoroutine's wait.
    /// </summary>
    public void Init(MonoBehaviour coroutineContainer)
    {
        if (continuous)
        {
            startPercentage = percentage;
        } else
        {
            startPercentage = 0f;
        }
        m_CoroutineContainer = coroutineContainer;
    }

    public void Init()
    {
        if (continuous)
        {
            startPercentage = percentage;
        }
        else
        {
            startPercentage = 0f;
        }
    }

    public void StartTween(ITweenValue info)
    {
        // A running tween is cancelled; the runner stays out of the pool, since it is reused here.
        if (isRunning)
        {
            token.Cancel();
            m_isRunning = false;
        }

        if (info.ValidTarget())
        {
            tweenInfo = info;
            m_isRunning = true;
            // Only the magnitude is kept; the sign of info.duration picks forward or rewind, and a
            // duration of 0 takes the rewind path and finishes at 0 on its first frame.
            duration = Mathf.Abs(info.duration);

            if (info.duration > 0)
            {
                elapsedTime = duration * startPercentage;

                if (!tweenInfo.late)
                {
                    token = ActionManager.OnUpdate(ForwardUpdate, this);
                }
                else
                {
                    token = ActionManager.OnLateUpdate(ForwardLateUpdate, this);
                }
            }
            else
            {
                elapsedTime = 0;

                if (continuous)
                {
                    // Rewind starts from the complement so the reported value matches: percentage
                    // 0.25 with duration 2 gives elapsedTime 1.5, and 1 - 1.5/2 = 0.25.
                    elapsedTime = duration * (1 - startPercentage);
                }

                if (!tweenInfo.late)
                {
                    token = ActionManager.OnUpdate(RewindUpdate, this);
                }
                else
                {
                    token = ActionManager.OnLateUpdate(RewindLateUpdate, this);
                }
            }
        }
    }

    public Coroutine StartTweenCoroutine(ActionTween info)
    {
        StartTween(info);

        return m_CoroutineContainer.StartCoroutine(WaitWhileRunning());
    }

    IEnumerator WaitWhileRunning()
    {
        while (token.isRunning)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Cancels without applying an end value or calling Finished, so the target keeps its last
    /// progress.
    /// </summary>
    public void Stop()
    {
        if (isRunning)
        {
            token.Cancel();
            m_isRunning = false;

            if (fromPool)
            {
                s_ActionTweenRunnerPool.Release(this);
            }
        }
    }
}
