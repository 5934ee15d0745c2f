/*
 * Asks GateMover to rotate right when a collision starts and while it persists.
 */
using UnityEngine;

public class JobbKapufa : RalroRoBehaviour
{
    public GateMover GateMover;

    private void OnCollisionEnter()
    {
        GateMover.RotateRight();
    }
    
    private void OnCollisionStay()
    {
        GateMover.RotateRight();
    }
}
