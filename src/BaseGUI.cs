using RalroRo;
using UnityEngine;
using UnityEngine.UI;

public class BaseGUI<T> : RalroRoSingleton<T> where T : BaseGUI<T>
{
    [EnumFlag]
    public TransitionTypeEnum TransitionType;
    public CanvasGroup Group;
    public float FadeDuration;

    protected ActionTweenRunner GroupFadeRunner = new ActionTweenRunner { continuous = true };

    private bool isTransitioning;

    public HerpElement[] Herps;

    public virtual void Start()
    {
    }

    public static void Show()
    {
        Instance.show();
    }

    /// <summary>
    /// Returns false and does nothing while a transition is running. The flag is set only when a
    /// tween or Herp starts, and clears when any one tween or Herp callback finishes.
    /// </summary>
    public virtual bool show()
    {
        if (isTransitioning)
            return false;
        isTransitioning = Transitions;

        if ((TransitionType & TransitionTypeEnum.GroupFade) != 0)
            ActionTween.Start(this, ref GroupFadeRunner, p => { Group.alpha = p; }, FadeDuration, () => { isTransitioning = false; });
        if ((TransitionType & TransitionTypeEnum.Herp) != 0)
        {
            for (int i = 0; i < Herps.Length; i++)
            {
                Herps[i].show(() => { isTransitioning = false; });
            }
        }
        return true;
    }

    public static void Hide()
    {
        Instance.hide();
    }

    public virtual bool hide()
    {
        if (isTransitioning)
            return false;
        isTransitioning = Transitions;

        if ((TransitionType & TransitionTypeEnum.GroupFade) != 0)
            ActionTween.Start(this, ref GroupFadeRunner, p => { Group.alpha = p; }, -FadeDuration, () => { isTransitioning = false; });
        if ((TransitionType & TransitionTypeEnum.Herp) != 0)
        {
            for (int i = 0; i < Herps.Length; i++)
            {
                Herps[i].hide(() => { isTransitioning = false; });
            }
        }
        return true;
    }

    /// <summary>
    /// Whether show and hide start a tween or a Herp whose callback clears the flag.
    /// </summary>
    bool Transitions
    {
        get { return (TransitionType & TransitionTypeEnum.GroupFade) != 0 || ((TransitionType & TransitionTypeEnum.Herp) != 0 && Herps.Length > 0); }
    }
}
