/*
 * Selector screen: the menu button hides it, and the play button loads the scene named "Test".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public partial class SelectorGUI : BaseGUI<SelectorGUI>
{
    public void OnMenuButton()
    {
        Hide();
    }

    public void OnPlayButton()
    {
        SceneManager.LoadScene("Test");
    }

    public void OnCoinsButton()
    {
    }
}
