/*
 * Checks ActionTween runners. A positive duration runs progress from near 0 up to 1. A negative
 * duration runs from near 1 down to 0 and calls its finish action once. Restarting a running
 * runner keeps the same one out of the pool. The static tween passes its end value, 1 or 0, to its
 * finish action.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TweenTests : GameTest
{
    [Fact]
    public void TweenReachesOneForwardsAndZeroBackwardsAndFinishesOnce()
    {
        ActionTweenRunner runner = new ActionTweenRunner();
        List<float> values = new List<float>();
        int finished = 0;
        ActionTween.Start(ref runner, p => values.Add(p), 0.5f);
        Frames(40);
        Assert.Equal(1f, values[values.Count - 1]);
        Assert.True(values[0] < 0.1f);

        values.Clear();
        // The same runner is reused with a negative duration, so it runs backwards, and the
        // counter shows a single finish.
        ActionTween.Start(null, ref runner, p => values.Add(p), -0.5f, () => finished++);
        Frames(40);
        Assert.Equal(0f, values[values.Count - 1]);
        Assert.True(values[0] > 0.9f);
        Assert.Equal(1, finished);
        Assert.False(runner.isRunning);
    }

    [Fact]
    public void RestartingARunningPooledRunnerKeepsItOutOfThePool()
    {
        ActionTweenRunner runner = null;
        ActionTween.Start(ref runner, p => { }, 1f);
        Frames(5);
        ActionTweenRunner first = runner;
        // Restarting while it runs keeps the same runner, and Get doesn't hand it out again.
        ActionTween.Start(ref runner, p => { }, 1f);

        Assert.Same(first, runner);
        Assert.True(runner.isRunning);
        Assert.NotSame(runner, ActionTweenRunner.Get());
    }

    [Fact]
    public void StaticTweenHandsTheEndValueToItsFinishAction()
    {
        ActionTweenRunner runner = null;
        List<float> ends = new List<float>();
        StaticActionTween.Start(ref runner, (o, p) => { }, this, 0.2f, (o, p) => ends.Add(p));
        Frames(20);
        // With the reference cleared, the second start takes a new runner, and the ends come in as
        // 1 and then 0.
        runner = null;
        StaticActionTween.Start(ref runner, (o, p) => { }, this, -0.2f, (o, p) => ends.Add(p));
        Frames(20);

        Assert.Equal(new[] { 1f, 0f }, ends);
    }
}
