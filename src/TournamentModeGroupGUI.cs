using UnityEngine;
using System;

/// <summary>
/// Keeps the selected mode. Setting it selects the button whose array index equals the enum's
/// integer value, deselects the rest and raises OnModeChanged, so Buttons must follow the enum's
/// order.
/// </summary>
public class TournamentModeGroupGUI : MonoBehaviour {
	public TournamentModeGUI[] Buttons;
	TournamentModes m_SelectedMode;

	public TournamentModes SelectedMode
	{
		get
		{
			return m_SelectedMode;
		}
		set
		{
			m_SelectedMode=value;
			for (int i = 0; i < Buttons.Length; i++) {
				if (i==(int)value)
					Buttons[i].OnSelect();
				else
					Buttons[i].OnDeselect();
			}
			OnModeChanged();
		}
	}

	/// <summary>
	/// Starts with an empty delegate, so the setter can raise it without a null check.
	/// </summary>
	public event Action OnModeChanged=delegate{};
}
