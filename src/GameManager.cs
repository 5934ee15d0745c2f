using System.Collections.Generic;
using ActionManagment;
using UnityEngine;

/// <summary>
/// Steers scenes and time. Time.timeScale is the product of the active time-scale modifiers, so a
/// pause, a bullet time and a panel's slow-down can overlap and each undoes only its own part.
/// </summary>
public static class GameManager
{
    private const string PAUSE_KEY = "Pause";
    private const string BULLET_TIME_KEY = "BulletTime";

    private static readonly Dictionary<string, float> timeScaleModifiers = new Dictionary<string, float>();
    private static JobCancellationToken bulletTimeToken;

    /// <summary>
    /// The scene the loading pipeline goes to, by name when NextSceneID is -1.
    /// </summary>
    public static string NextScene { get; set; }
    public static int NextSceneID { get; set; } = -1;

    /// <summary>
    /// The real length of the last frame, also while the game is paused.
    /// </summary>
    public static float RealUnscaledDeltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }

    public static void AddTimeScaleModifier(string key, float scale)
    {
        timeScaleModifiers[key] = scale;
        ApplyTimeScale();
    }

    public static void RemoveTimeScaleModifier(string key)
    {
        timeScaleModifiers.Remove(key);
        ApplyTimeScale();
    }

    private static void ApplyTimeScale()
    {
        float scale = 1f;
        foreach (float modifier in timeScaleModifiers.Values)
            scale *= modifier;
        Time.timeScale = scale;
    }

    public static void Pause()
    {
        AddTimeScaleModifier(PAUSE_KEY, 0f);
    }

    /// <summary>
    /// Ends the pause, after the given real delay when it is positive.
    /// </summary>
    public static void Resume(float delay = 0f)
    {
        if (delay > 0f)
            ActionManager.InvokeAction(() => RemoveTimeScaleModifier(PAUSE_KEY), delay, true);
        else
            RemoveTimeScaleModifier(PAUSE_KEY);
    }

    /// <summary>
    /// Eases the slow-motion factor from where it is to scale over duration seconds of real time;
    /// at 1 the slow motion is over.
    /// </summary>
    public static void BulletTime(float scale, float duration)
    {
        bulletTimeToken.Cancel();

        float from;
        if (!timeScaleModifiers.TryGetValue(BULLET_TIME_KEY, out from))
            from = 1f;

        if (duration <= 0f)
        {
            SetBulletTime(scale);
            return;
        }

        bulletTimeToken = ActionManager.CancelableAction(p => SetBulletTime(Mathf.Lerp(from, scale, p)), () => SetBulletTime(scale), duration, true);
    }

    private static void SetBulletTime(float scale)
    {
        if (Mathf.Approximately(scale, 1f))
            RemoveTimeScaleModifier(BULLET_TIME_KEY);
        else
            AddTimeScaleModifier(BULLET_TIME_KEY, scale);
    }

    /// <summary>
    /// The game changes scenes straight through SceneManager too, so every loaded scene starts
    /// with the time state cleared.
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    private static void ClearTimeOnSceneLoad()
    {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) => BetweenSceneLoad(false);
    }

    /// <summary>
    /// Called between two scenes; unless the time state is kept, every modifier goes and the next
    /// scene starts at normal speed.
    /// </summary>
    public static void BetweenSceneLoad(bool keepTimeScale)
    {
        if (keepTimeScale)
            return;

        bulletTimeToken.Cancel();
        timeScaleModifiers.Clear();
        ApplyTimeScale();
    }

    /// <summary>
    /// Loads the current scene again, straight, without the loading scene.
    /// </summary>
    public static void ReloadLevelWithoutLoading()
    {
        BetweenSceneLoad(false);
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}
