/*
 * Slides an object into place. On Awake it records the position and pushes the object addPosition
 * away along the axis chosen by type. Each frame it then eases that coordinate back to the
 * recorded value.
 */
using UnityEngine;

public class SlideIn : MonoBehaviour {
    public float addPosition = 1f;
    public float speed = 1f;

    public SlideType type;

    /// <summary>
    /// Only X and Y are kept, since neither method moves Z.
    /// </summary>
    Vector2 originalPosition;

    public enum SlideType {
        FromDown, FromUp, FromLeft, FromRight
    }

    void Awake() {
        originalPosition = transform.position;

        // FromDown starts below the recorded spot, FromUp above it, FromLeft left of it and
        // FromRight right of it.
        switch ( type ) {
            case SlideType.FromDown:
                transform.position = transform.position.AddY( -addPosition );
                break;
            case SlideType.FromUp:
                transform.position = transform.position.AddY( addPosition );
                break;
            case SlideType.FromLeft:
                transform.position = transform.position.AddX( -addPosition );
                break;
            case SlideType.FromRight:
                transform.position = transform.position.AddX( addPosition );
                break;
        }
    }

    void Update() {
        // Each frame the lerp closes the fraction Time.deltaTime*speed of the remaining gap. For
        // example, speed 1 at 60 fps moves about 1/60 of it, so the object approaches the target
        // ever more slowly.
        switch ( type ) {
            case SlideType.FromDown:
                transform.position = transform.position.SetY(Mathf.Lerp(transform.position.y,originalPosition.y,Time.deltaTime*speed));
                break;
            case SlideType.FromUp:
                transform.position = transform.position.SetY(Mathf.Lerp(transform.position.y,originalPosition.y,Time.deltaTime*speed));
                break;
            case SlideType.FromLeft:
                transform.position = transform.position.SetX(Mathf.Lerp(transform.position.x,originalPosition.x,Time.deltaTime*speed));
                break;
            case SlideType.FromRight:
                transform.position = transform.position.SetX(Mathf.Lerp(transform.position.x,originalPosition.x,Time.deltaTime*speed));
                break;
        }
    }
}
