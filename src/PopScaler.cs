using UnityEngine;

/// <summary>
/// Scale punch: Pop grows the object to PopScale times its size and back over Duration.
/// </summary>
public class PopScaler : RalroRoBehaviour
{
    public float PopScale = 1.3f;
    public float Duration = 0.3f;

    Vector3 normalScale;
    ActionTweenRunner runner = new ActionTweenRunner();

    public override void RalroRoAwake()
    {
        base.RalroRoAwake();
        normalScale = cachedTransform.localScale;
    }

    /// <summary>
    /// A new pop starts over from the normal size.
    /// </summary>
    public void Pop()
    {
        ActionTween.Start(this, ref runner, p =>
        {
            // Up to the full punch at the half-way point, back down by the end.
            cachedTransform.localScale = normalScale * Mathf.Lerp(1f, PopScale, 1f - Mathf.Abs(2f * p - 1f));
        }, Duration);
    }
}
