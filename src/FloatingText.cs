/*
 * Shows a pooled UI text that floats up and fades out, with static helpers that pick a coloured
 * pool from the InGameGUI singleton. Spawn activates an instance, parents it under
 * NotificationParent, stores its text and delay, then calls Reset on its script. The parameterless
 * Reset override puts the text at the bottom, hides it, and either starts floating at once or
 * schedules OnDelay, which starts the float later. The float drives OnFloat with a progress value
 * over InGameGUI.FloatDuration and passes DespawnAction along with it. OnDisable cancels both
 * pending jobs.
 */
using System;
using UnityEngine;
using RalroRo;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;
using ActionManagment;
using PoolManagement;

[CreatePool]
public class FloatingText : BaseBehaviourPoolable
{
    /// <summary>
    /// Handle to the scheduled OnDelay call; OnDisable cancels it.
    /// </summary>
    protected JobCancellationToken OnDelayToken;
    /// <summary>
    /// Handle to the running float job; OnDisable also cancels it.
    /// </summary>
    protected JobCancellationToken OnFloatToken;

    public RectTransform RectTransform;
    public UnityEngine.UI.Text Text;
    public CanvasRenderer CanvasRenderer;

    /// <summary>
    /// Seconds to wait before floating. Spawn sets it before Reset reads it, and any value of zero
    /// or less skips the wait.
    /// </summary>
    float delay;

    /// <summary>
    /// These static delegates get the instance as their object argument, so each scheduling call
    /// passes this instead of capturing it.
    /// </summary>
    static Action<object> OnDelayAction = (o) => ((FloatingText)o).OnDelay();
    static Action<object, float> OnFloatAction = (o,progress) => ((FloatingText)o).OnFloat(progress);

    private void OnDelay()
    {
        StartFlyAway();
    }
    private void StartDelay()
    {
        OnDelayToken = ActionManager.CancelableAction(OnDelayAction, this, delay, false);
    }
    /// <summary>
    /// progress runs from 0 to 1: the anchor moves from y 0 to y 1 and alpha goes
    /// from 1 to 0, e.g. 0.25 gives y 0.25 and alpha 0.75.
    /// </summary>
    private void OnFloat(float progress)
    {
        var vec = Vector2.zero;
        vec.y = progress;
        RectTransform.anchorMax = vec;
        RectTransform.anchorMin = vec;

        CanvasRenderer.SetAlpha(1.0f- progress);
    }
    private void StartFlyAway()
    {
        // Passes DespawnAction alongside OnFloatAction, with this as state and the InGameGUI
        // FloatDuration as the float length.
        OnFloatToken =  ActionManager.CancelableAction(OnFloatAction, BaseBehaviourPoolable.DespawnAction, this, RalroRoSingleton<InGameGUI>.Instance.FloatDuration, false);
    }

    public static void SpawnPlayerGoal(int playerScore, int enemyScore, float delay = 0)
    {
        // Goal text is the word, a newline, then player:enemy. For example, 2 and 1 give
        // "GOAL!\n2:1". A player goal uses the white pool and an enemy goal uses the red pool.
        Spawn(RalroRoSingleton<InGameGUI>.Instance.WhiteText.Get, "GOAL!\n" + playerScore + ":" + enemyScore, delay);
    }

    public static void SpawnEnemyGoal(int playerScore, int enemyScore, float delay = 0)
    {
        Spawn(RalroRoSingleton<InGameGUI>.Instance.RedText.Get, "GOAL!\n" + playerScore + ":" + enemyScore, delay);
    }

    public static void SpawnWhite(int value, float delay = 0)
    {
        // The int overloads add a plus sign, so 50 shows "+50". The string overloads show their
        // text as given.
        Spawn(RalroRoSingleton<InGameGUI>.Instance.WhiteText.Get, "+" + value.ToStringFast(), delay);
    }


    public static void SpawnWhite(string text, float delay = 0)
    {
        Spawn(RalroRoSingleton<InGameGUI>.Instance.WhiteText.Get, text, delay);
    }

    public static void SpawnYellow(int value, float delay = 0)
    {
        Spawn(RalroRoSingleton<InGameGUI>.Instance.YellowText.Get, "+" + value.ToStringFast(), delay);
    }

    public static void SpawnYellow(string text, float delay = 0)
    {
        Spawn(RalroRoSingleton<InGameGUI>.Instance.YellowText.Get, text, delay);
    }

    public static void SpawnRed(int value, float delay = 0)
    {
        Spawn(RalroRoSingleton<InGameGUI>.Instance.RedText.Get, "+" + value.ToStringFast(), delay);
    }

    public static void SpawnRed(string text, float delay = 0)
    {
        Spawn(RalroRoSingleton<InGameGUI>.Instance.RedText.Get, text, delay);
    }

    public static void SpawnGreen(int value, float delay = 0)
    {
        Spawn(RalroRoSingleton<InGameGUI>.Instance.GreenText.Get, "+" + value.ToStringFast(), delay);
    }

    private static void Spawn(FloatingTextPooledObject ftpo, string text, float delay)
    {
        ftpo.gameObject.SetActive(true);
        // Passing false to SetParent keeps the text's local layout values instead of its world
        // position.
        ftpo.Script.RectTransform.SetParent(RalroRoSingleton<InGameGUI>.Instance.NotificationParent, false);
        ftpo.Script.Text.text = text;
        // The delay must be stored before Reset runs, because Reset reads it to choose between
        // waiting and floating.
        ftpo.Script.delay = delay;

        ftpo.Script.Reset(ftpo);
    }

    public override void Reset()
    {
        base.Reset();

        var vec = Vector2.zero;
        RectTransform.anchorMax = vec;
        RectTransform.anchorMin = vec;

        // Alpha starts at 0 so the text stays hidden during any delay. OnFloat sets it to 1 at
        // progress 0.
        CanvasRenderer.SetAlpha(0);

        if(delay <= 0)
            StartFlyAway();
        else
            StartDelay();
    }


    public void OnDisable()
    {
        // Cancelling both handles stops a pending delay or float callback once the object is
        // disabled.
        OnFloatToken.Cancel();
        OnDelayToken.Cancel();
    }
}
