/*
 * Finds the child named "Shadow", inactive ones included, and points its ShadowAnimator at the
 * "Bip001 Spine" transform, found the same way.
 */
using UnityEngine;
using RalroRo;
using RalroRo.Extensions;

public static class EditorSetupExtension {
    public static void ApplyShadow(this GameObject go)
    {
       var shadowObject = go.GetComponentsInChildren<Transform>(true).Find(p => p.name == "Shadow").gameObject;
       var animator = shadowObject.CastOrGetOrAddComponent<ShadowAnimator>();
       animator.FollowTransform = go.GetComponentsInChildren<Transform>(true).Find(p => p.name == "Bip001 Spine");
    }
}
