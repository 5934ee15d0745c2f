using System;
using UnityEngine;

/// <summary>
/// One animation of a model: the clip names it may play (one is picked at random) on the model's
/// Animation component.
/// </summary>
[Serializable]
public class AnimationEntry
{
    public string[] AnimationNames;
    public Animation cachedAnimation;

    [NonSerialized] public AnimationState CurrentAnimState;

    /// <summary>
    /// Length in seconds of the clip that plays now (or would play next).
    /// </summary>
    public float Length
    {
        get
        {
            AnimationState state = CurrentAnimState ?? PickState();
            return state != null ? state.length : 0f;
        }
    }

    public void PlayAnimation()
    {
        PlayAnimation(false, false);
    }

    public void PlayAnimation(bool crossFade)
    {
        PlayAnimation(crossFade, false);
    }

    /// <summary>
    /// Plays one of the clips, cross-faded into the current one or at once; queued, it starts after
    /// the current one ends.
    /// </summary>
    public void PlayAnimation(bool crossFade, bool queued)
    {
        AnimationState state = PickState();
        if (state == null)
            return;

        CurrentAnimState = state;
        if (queued)
        {
            if (crossFade)
                cachedAnimation.CrossFadeQueued(state.name);
            else
                cachedAnimation.PlayQueued(state.name);
        }
        else if (crossFade)
        {
            cachedAnimation.CrossFade(state.name);
        }
        else
        {
            cachedAnimation.Play(state.name);
        }
    }

    private AnimationState PickState()
    {
        if (cachedAnimation == null || AnimationNames == null || AnimationNames.Length == 0)
            return null;
        return cachedAnimation[AnimationNames[UnityEngine.Random.Range(0, AnimationNames.Length)]];
    }
}
