/// <summary>
/// Holds the play mode currently chosen in the main menu. Mode buttons write it on click, and the
/// scrollable menu writes it on start.
/// </summary>
public class MainMenuButtonGroupGUI : RalroRoBehaviour
{
    public MainMenuButtonsGUI[] Buttons;

    private PlayModes m_SelectedMode;

    public PlayModes SelectedMode
    {
        get
        {
            return m_SelectedMode;
        }
        set
        {
            // update my reference
            m_SelectedMode = value;

            for (int i = 0; i < Buttons.Length; i++)
            {
            }
        }
    }
}
