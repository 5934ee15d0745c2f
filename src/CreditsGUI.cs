/*
 * Shows and hides a credits panel over a blur effect with a half-second alpha fade, and lists
 * Names in a new shuffled order each time it opens. The visible flag makes repeated calls return
 * early. ShowInternal sets the flag at once, while Back clears it only after the fade-out finishes
 * and the object is deactivated.
 */
using UnityEngine;
using RalroRo;
using UnityEngine.UI;

public class CreditsGUI : RalroRoSingleton<CreditsGUI>
{
    public UIBlur BlurEffect;
    public ScrollRect SRect;
    public CanvasGroup CGroup;

    private ActionTweenRunner runner;
    public Text Text;
    public bool visible;
    
    public static string[] Names = { "Jordan Vale", "Casey Moor", "Robin Hale", "Taylor Brook", "Morgan Reed", "Jamie Frost", "Avery Lane", "Riley Stone" };

    internal static void Show()
    {
        Instance.ShowInternal();
    }

    public void ShowInternal()
    {
        if (visible)
            return;
        visible = true;
        var t = string.Empty;
        // Every name is followed by a newline, in the order Randomize yields.
        foreach (var s in Names.Randomize())
        {
            t += s + "\n";
        }
        Text.text = t;
        Debug.Log(t);
        gameObject.SetActive(true);
        runner = ActionTweenRunner.Get();
        BlurEffect.Render();
        // A normalized vertical position of 1 puts the scroll view at its top.
        SRect.verticalNormalizedPosition = 1;
        runner.continuous = true;
        // A positive duration fades in; Back passes -0.5 to fade out.
        ActionTween.Start(this,ref runner, p => CGroup.alpha = p, 0.5f);
    }

    public void Back()
    {
        if (!visible)
            return;
        BlurEffect.FadeOut(0.5f);
        runner = ActionTweenRunner.Get();
        // visible stays true until this fade-out completes, so a Show during the fade returns
        // early.
        ActionTween.Start(this,ref runner, p => CGroup.alpha = p, -0.5f,()=>
        {
            gameObject.SetActive(false);
            visible = false;
        });
    }
}
