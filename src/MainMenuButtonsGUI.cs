/*
 * Makes a main-menu mode button. Pressing it tweens it into a selected look, and moving the
 * pointer off tweens it back. Clicking it records its mode both in the static CurrentMode and in
 * its group, then moves the scroll rect to the Play quick menu and refreshes the panels for that
 * mode. Both tweens drive the same TweenAction, which blends colour and depth by progress p.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MainMenuButtonsGUI : RalroRoBehaviour, IPointerClickHandler, IEventSystemHandler, IPointerDownHandler, IPointerExitHandler
{
    public const int HotkeyCount = 3;
    public const float HotkeyStep = 0.5f;
    public const float NormalSize = 0.8f;
    public const float SelectedSize = 1.2f;
    public MainMenuButtonGroupGUI Group;

    public PlayModes Mode;
    [HierarchyResolve(Pattern = "Selection", FilterType = HierarchyFilterTypeEnum.Name)]
    public RuntimeImage Selection;

    public Text Text;

    private static Color selectedColor = new Color(1, 1, 1, 1);

    /// <summary>
    /// Colour used at tween progress 0; progress 1 reaches selectedColor.
    /// </summary>
    private static Color unSelectedColor = new Color(1, 0.23f, 0.23f, 1);

    private float ImageTargetZ = -20;

    private float TextTargetZ = -20;

    private ActionTweenRunner runner = new ActionTweenRunner() { continuous = true };

    private float min;

    private float current;

    private float max;

    private float prevX;

    private float currentX;

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        OnSelect();
    }
    void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
    {
        OnDeselect();
    }


    private Vector3 NormalScale
    {
        get
        {
            return new Vector3(NormalSize, NormalSize, NormalSize);
        }
    }

    private Vector3 SelectedScale
    {
        get
        {
            return new Vector3(SelectedSize, SelectedSize, SelectedSize);
        }
    }

    public override void RalroRoAwake()
    {
        base.RalroRoAwake();
    }

    public void OnSelect()
    {
        // Stopping the shared runner first lets a new press cancel a running deselect tween and
        // start fresh.
        runner.Stop();
        ActionTween.Start(ref runner, t =>
        {
            TweenAction(t);
        }, 0.15f);
    }

    public void OnDeselect()
    {
        runner.Stop();
        // Uses the same duration negated, so the two directions differ only in that sign.
        ActionTween.Start(ref runner, t =>
        {
            TweenAction(t);
        }, -0.15f);
    }

    /// <summary>
    /// At p=0 the button uses unSelectedColor at z 0, and at p=1 it uses white at z -20. For
    /// example, p=0.5 gives colour (1, 0.615, 0.615, 1) and z -10 for both the image and the text.
    /// </summary>
    void TweenAction(float p)
    {
        Selection.color = Color.Lerp(unSelectedColor, selectedColor, p);

        Selection.transform.localPosition = Selection.transform.localPosition.SetZ(Mathf.Lerp(0, ImageTargetZ, p));

        Text.transform.localPosition = Text.transform.localPosition.SetZ(Mathf.Lerp(0, TextTargetZ, p));
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Setting CurrentMode also turns the quick-menu hotkeys on or off for that mode.
        MainMenuScrollableGUI.CurrentMode = Mode;
        Group.SelectedMode = Mode;

        // These steps match MainMenuGUI.OnPlayButton. They run after the mode is set because
        // RefreshPanels builds its panels from CurrentMode.
        RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.SelectedQuickMenu = (int)QuickMenuType.Play;
        RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.SelectedIndex = 1;

        RalroRoSingleton<MainMenuScrollableGUI>.Instance.RefreshPanels();
    }
}
