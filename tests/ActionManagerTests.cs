/*
 * Checks ActionManager's timed callbacks by stepping the game with the Frames helper from
 * GameTest. The cases cover one-shot delays in scaled and unscaled time, a callback fed a value
 * that begins at a start value, cancellation through a JobCancellationToken, and an end-of-frame
 * worker held in a private field.
 */
using System.Reflection;
using ActionManagment;
using UnityEngine;
using Xunit;

public class ActionManagerTests : GameTest
{
    [Fact]
    public void DelayedActionFiresAfterItsDelayInScaledAndUnscaledTime()
    {
        Time.timeScale = 0.5f;
        int scaled = 0, unscaled = 0;
        ActionManager.InvokeAction(() => scaled++, 1f, false);
        ActionManager.InvokeAction(() => unscaled++, 1f, true);

        // The checks bracket each delay: with time at half speed, the unscaled 1 s action must
        // fire between frame 56 and 65, and the scaled one between frame 66 and 125 and then no
        // more.
        Frames(55);
        Assert.Equal(0, unscaled);
        Frames(10);
        Assert.Equal(1, unscaled);
        Assert.Equal(0, scaled);
        Frames(60);
        Assert.Equal(1, scaled);
        Frames(60);
        Assert.Equal(1, scaled);
    }

    [Fact]
    public void PeriodicActionStartsFromItsStartValue()
    {
        // The -1 marks first as unset, so first keeps only the first non-negative value passed in;
        // last must then reach exactly 1 within 31 frames.
        float first = -1f, last = -1f;
        ActionManager.InvokeAction(v => { if (first < 0f) first = v; last = v; }, 1f, true, 0.5f);

        Frames(1);
        Assert.InRange(first, 0.5f, 0.55f);
        Frames(30);
        Assert.Equal(1f, last);
    }

    [Fact]
    public void CancelledActionNeverFiresAndAnEndedJobIsNotRunning()
    {
        int cancelled = 0, ended = 0;
        JobCancellationToken cancel = ActionManager.CancelableAction(() => cancelled++, 0.5f);
        JobCancellationToken end = ActionManager.CancelableAction(() => ended++, 0.5f);
        Assert.True(cancel.isRunning);
        cancel.Cancel();
        Assert.False(cancel.isRunning);

        Frames(60);
        Assert.Equal(0, cancelled);
        Assert.Equal(1, ended);
        Assert.False(end.isRunning);
    }

    [Fact]
    public void EndOfFrameWorkersRun()
    {
        int fired = 0;
        // The worker is read from a private instance field of the scene's ActionManager, and its
        // INTERNAL_RegisterAction is called by reflection; over three frames the action must run
        // exactly once.
        object worker = typeof(ActionManager).GetField("endOfFrameOnceActionWorker", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(Object.FindObjectOfType<ActionManager>());
        worker.GetType().GetMethod("INTERNAL_RegisterAction").Invoke(worker, new object[] { (System.Action)(() => fired++) });

        Frames(3);
        Assert.Equal(1, fired);
    }
}
