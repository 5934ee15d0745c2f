/*
 * Shows a team's class as a grade letter in all five skill labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamStatsGUI : MonoBehaviour
{
    public Text Overall;
    public Text Power;
    public Text Speed;
    public Text Dribble;
    public Text GateKeeper;

    protected static string[] SkillLetters = new string[] { "E", "D", "C", "B", "A" };

    public void Setup(TeamEntry entry)
    {
        // ClassIndex is shifted by one, so -1 gives E, 0 gives D and 3 gives A; any value outside
        // -1 to 3 throws.
        Overall.text = SkillLetters[entry.ClassIndex+1];
        Power.text = SkillLetters[entry.ClassIndex + 1];
        Speed.text = SkillLetters[entry.ClassIndex + 1];
        Dribble.text = SkillLetters[entry.ClassIndex + 1];
        GateKeeper.text = SkillLetters[entry.ClassIndex + 1];
    }
}
