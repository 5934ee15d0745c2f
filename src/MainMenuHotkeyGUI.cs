/*
 * Animates one hotkey in a row of quick-menu hotkeys against a shared scroll position x, and lets
 * the hotkey be switched on or off. Awake spaces the hotkeys evenly by Index, so for Index 0 to
 * HotkeyCount-1 the slots run from 0 to 1, and each hotkey's window spans from the previous slot
 * to the next. QuickMenuButtons calls OnScroll on every hotkey with the same x, which fills the
 * Selection image and grows the scale as x nears this hotkey's slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuHotkeyGUI : RalroRoBehaviour
{
    public int HotkeyCount = 4;

    public const float NormalSize = 0.9f;

    public const float SelectedSize = 1.15f;
    [HierarchyResolve(SearchType = HierarchySerachTypeEnum.Parent)]
    public RuntimeRawImage Background;

    public float HotkeyStep;

    public int Index;
    [HierarchyResolve(Pattern = "Selection", FilterType = HierarchyFilterTypeEnum.Name)]
    public RuntimeImage Selection;

    public float min;

    public float current;

    public float max;

    private float prevX;

    private float currentX;

    private bool active = true;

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

    public bool Active
    {
        get
        {
            return active;
        }
        set
        {
            // An inactive hotkey cannot be clicked and draws its background at half alpha; the
            // setter applies both at once.
            active = value;
            GetComponent<Button>().interactable = value;
            Background.color = Background.color.SetAlpha(value ? 1 : 0.5f);
        }
    }

    public override void RalroRoAwake()
    {
        base.RalroRoAwake();
        // calculate some stuff
        HotkeyStep = 1.0f / (HotkeyCount - 1);

        min = (Index - 1) * HotkeyStep;
        current = Index * HotkeyStep;
        max = (Index + 1) * HotkeyStep;
    }

    public void OnScroll(float x)
    {
        // Outside this hotkey's window the fill is cleared and the scale reset, so only
        // neighbouring hotkeys react to a given x.
        if (x < min || x > max)
        {
            Selection.fillAmount = 0;
            cachedTransform.localScale = NormalScale;
            return;
        }

        // The fill grows from the left while x approaches from below and from the right while x is
        // past the slot. The percentage rises toward current and falls again toward max.
        Selection.fillOrigin = x < current ? 0 : 1;

        float percentage = 0;
        if (x < current)
        {
            percentage = RalroRo.Helpers.MathfHelper.Percentage(x, min, current);
        }
        else
        {
            percentage = 1 - RalroRo.Helpers.MathfHelper.Percentage(x, current, max);
        }

        Selection.fillAmount = percentage;
        cachedTransform.localScale = Vector3.Lerp(NormalScale, SelectedScale, percentage);
    }
}
