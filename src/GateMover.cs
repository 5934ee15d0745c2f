/*
 * Resets its transform to no rotation on start, then turns it about the vertical axis ten degrees
 * per call.
 */
using UnityEngine;

public class GateMover : BaseFieldObject {
    protected override void Start() {
        base.Start();
        cachedTransform.rotation = Quaternion.identity;
    }

    public void RotateLeft() {
        cachedTransform.Rotate( 0, 10, 0 );
    }

    public void RotateRight() {
        cachedTransform.Rotate( 0, -10, 0 );
    }
}
