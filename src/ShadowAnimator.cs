/*
 * Keeps this object aligned with FollowTransform on the chosen x and z axes every frame while it
 * is enabled. The y axis and any axis not being followed are left unchanged. OnEnable starts the
 * follow coroutine and OnDisable stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShadowAnimator : BaseBehaviour
{
    public bool FollowZ = true;
    public bool FollowX = false;

    public Transform FollowTransform;

    IEnumerator ChangerEnumerator()
    {
        // Runs once per frame until OnDisable stops it. FollowTransform must be assigned before
        // the object is enabled.
        while (true)
        {
            Vector3 position = cachedTransform.position;
            Vector3 followPosition = FollowTransform.position;
            if (FollowX) position.x = followPosition.x;
            if (FollowZ) position.z = followPosition.z;
            cachedTransform.position = position;
            yield return null;
        }
    }

    void OnEnable()
    {
        StartCoroutine(ChangerEnumerator());
    }

    void OnDisable ()
    {
        StopAllCoroutines();
    }
}
