/*
 * Each frame, moves the object along world Z toward the ball's Z, leaving X and Y as they are.
 */
using UnityEngine;

public class GoalKeeper : MonoBehaviour {
    Vector3 startPos;
    float Currentvelocity;


    public Vector3 axis = Vector3.forward;
    public float distance = 1f;
    public float speed = 1f;



    void Start() {
        startPos = transform.localPosition;
    }

    void Update() {
        // The smoothing time is Time.deltaTime * speed, so a larger speed makes the keeper lag
        // further behind the ball.
        transform.position = transform.position.SetZ( Mathf.SmoothDamp( transform.position.z, BallMovement.instance.transform.position.z, ref Currentvelocity, Time.deltaTime * speed ) );
    }

    void OnTriggerEnter( Collider col ) {
    }
}
