/*
 * Eases Mate's local X toward targetX each frame. GoBack sets the target to -8, and from there it
 * climbs one unit per second back to -4.
 */
using UnityEngine;

public class TeamMate : MonoBehaviour {
    float targetX = -4f;

    public GameObject Mate;

    void OnEnable() {
    }

    void Update() {
        Mate.transform.localPosition = Mate.transform.localPosition.SetX( Mathf.Lerp( Mate.transform.localPosition.x, targetX, Time.deltaTime ) );

        if ( targetX < -4 ) {
            targetX += Time.deltaTime;
        } else {
            targetX = -4;
        }
    }




    public void GoBack() {
        Debug.Log( "goback" );
        targetX = -8f;
    }
}
