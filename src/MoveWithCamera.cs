/*
 * Each frame, sets its Z to the ball's Z times multiplayer.
 */
using UnityEngine;

public class MoveWithCamera : MonoBehaviour {
    public float multiplayer = 1f;

    void Update() {
        transform.position = transform.position.SetZ( Ball.Instance.cachedTransform.position.z * multiplayer );
    }
}
