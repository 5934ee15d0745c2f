/*
 * Holds one animation entry for each player motion and defend pose. EditorSetup fills in their
 * clip names and the shared Animation component. Callers play a defend pose by numeric ID, and
 * PlayAnimFromID can optionally rewind it before playing.
 */
using UnityEngine;

public class PlayerAnimationController : RalroRoBehaviour
{
    public PlayerAnimationEntry RunEntry;
    public PlayerAnimationEntry SprintEntry;
    public PlayerAnimationEntry JumpEntry;
    public PlayerAnimationEntry SlideEntry;

    public PlayerAnimationEntry DefendIdle;
    public PlayerAnimationEntry DefendLeftDown;
    public PlayerAnimationEntry DefendRightDown;
    public PlayerAnimationEntry DefendDown;
    public PlayerAnimationEntry DefendLeftUp;
    public PlayerAnimationEntry DefendRightUp;
    public PlayerAnimationEntry DefendUp;

    public PlayerAnimationEntry Stop;

    /// <summary>
    /// IDs 0..2 are the upper left, up and right poses, IDs 3..5 are the lower row, and 6 is idle.
    /// </summary>
    public const int ID_DEFEND_LEFT_UP = 0;
	public const int ID_DEFEND_UP = 1;
	public const int ID_DEFEND_RIGHT_UP = 2;
    public const int ID_DEFEND_LEFT_DOWN = 3;
    public const int ID_DEFEND_DOWN = 4;
    public const int ID_DEFEND_RIGHT_DOWN = 5;
    public const int ID_DEFEND_IDLE = 6;

    public override void EditorSetup()
    {
        base.EditorSetup();
        RunEntry.AnimationNames = new string[] { "fut" };
        RunEntry.cachedAnimation = GetComponent<Animation>();

        SprintEntry.AnimationNames = new string[] { "sprint" };
        SprintEntry.cachedAnimation = GetComponent<Animation>();

        // Only the component is set here, so JumpEntry keeps whatever clip names it already has.
        JumpEntry.cachedAnimation = GetComponent<Animation>();

        SlideEntry.AnimationNames = new string[] { "slide" };
        SlideEntry.cachedAnimation = GetComponent<Animation>();

        DefendIdle.AnimationNames = new string[] { "defend_idle" };
        DefendIdle.cachedAnimation = GetComponent<Animation>();

        // The down pose uses the "defend_middle" clip.
        DefendDown.AnimationNames = new string[] { "defend_middle" };
        DefendDown.cachedAnimation = GetComponent<Animation>();

        DefendLeftDown.AnimationNames = new string[] { "defend_left_down" };
        DefendLeftDown.cachedAnimation = GetComponent<Animation>();

        DefendRightDown.AnimationNames = new string[] { "defend_right_down" };
        DefendRightDown.cachedAnimation = GetComponent<Animation>();

        DefendLeftUp.AnimationNames = new string[] { "defend_left_up" };
        DefendLeftUp.cachedAnimation = GetComponent<Animation>();

        DefendRightUp.AnimationNames = new string[] { "defend_right_up" };
        DefendRightUp.cachedAnimation = GetComponent<Animation>();

        DefendUp.AnimationNames = new string[] { "defend_up" };
        DefendUp.cachedAnimation = GetComponent<Animation>();

        Stop.AnimationNames = new string[] { "stop" };
        Stop.cachedAnimation = GetComponent<Animation>();
    }

    public void PlayAnimFromID(int id, bool crossFade = true, bool forceAnimationReset = false)
    {
        // Any ID outside 0..6 leaves entry null, so both calls below throw.
        PlayerAnimationEntry entry = null;

        switch (id)
        {
            case ID_DEFEND_LEFT_UP:
                entry = DefendLeftUp;
                break;

            case ID_DEFEND_UP:
                entry = DefendUp;
                break;

            case ID_DEFEND_RIGHT_UP:
                entry = DefendRightUp;
                break;

            case ID_DEFEND_LEFT_DOWN:
                entry = DefendLeftDown;
                break;

            case ID_DEFEND_DOWN:
                entry = DefendDown;
                break;

            case ID_DEFEND_RIGHT_DOWN:
                entry = DefendRightDown;
                break;

            case ID_DEFEND_IDLE:
                entry = DefendIdle;
                break;
        }

        // Rewinds the entry's current state to its start, so a pose that is already playing
        // restarts.
        if (forceAnimationReset)
        {
            entry.CurrentAnimState.normalizedTime = 0;
        }

        entry.PlayAnimation(crossFade);
    }
}
