using UnityEngine;
using RalroRo;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// One tournament mode button. A click sets the group's SelectedMode, and the group then calls
/// OnSelect on the matching button and OnDeselect on the others. Those run one shared tween for
/// 0.15 s, forward or with a negative duration, and each stops the previous tween first.
/// </summary>
public class TournamentModeGUI : RalroRoBehaviour, IPointerClickHandler {
	public const int HotkeyCount = 3;
	public const float HotkeyStep = 0.5f;
	public const float NormalSize = 0.8f;
	public const float SelectedSize = 1.2f;
	public TournamentModeGroupGUI Group;
	public TournamentModes Mode;
	ActionTweenRunner runner = new ActionTweenRunner{ continuous = true };
	static Color selectedColor = new Color(1, 1, 1, 1);
	static Color unSelectedColor = new Color(1, 0.23f, 0.23f, 1);
	float ImageTargetZ = -20f;
	float TextTargetZ = -20f;
	[HierarchyResolve(Pattern = "Selection", FilterType = HierarchyFilterTypeEnum.Contains)]
	public RuntimeImage Selection;
	public Text Text;
	float min;
	float current;
	float max;
	float prevX;
	float currentX;

	Vector3 NormalScale {
		get {
			return new Vector3(NormalSize, NormalSize, NormalSize);
		}
	}

	Vector3 SelectedScale {
		get {
			return new Vector3 (SelectedSize, SelectedSize, SelectedSize);
		}
	}

	public override void RalroRoAwake ()
	{
		base.RalroRoAwake ();
	}

	public void OnSelect()
	{
		runner.Stop ();
		ActionTween.Start (ref runner, TweenAction, 0.15f);
	}

	public void OnDeselect()
	{
		runner.Stop ();
		ActionTween.Start (ref runner, TweenAction, -0.15f);
	}

	void TweenAction (float p)
	{
		// At p = 0 the selection is red-tinted (1, 0.23, 0.23) with image and text at z 0. At p =
		// 1 it is white with both at z -20.
		Selection.color = Color.Lerp (unSelectedColor, selectedColor, p);
		Selection.transform.localPosition = Selection.transform.localPosition.SetZ (Mathf.Lerp (0, ImageTargetZ, p));
		Text.transform.localPosition = Text.transform.localPosition.SetZ (Mathf.Lerp (0, TextTargetZ, p));
	}

	public void OnPointerClick (PointerEventData eventData)
	{
		Group.SelectedMode = Mode;
	}
}
