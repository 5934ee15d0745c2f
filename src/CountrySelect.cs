/*
 * Reads vertical mouse drags each frame: a press stores the pointer y, and while the button is
 * held the per-frame y change becomes deltaY and any selected element is cleared.
 */
using UnityEngine;

public class CountrySelect : MonoBehaviour
{

    Vector3 StartPosition = new Vector3(0.5f, 0.5f, 1f);
    Vector3 Step = new Vector3(0f, 0.2f, 0f);

    float lastPosY;
    float deltaY;
    float selectedElementPosY;
    string selectedElement;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            lastPosY = Input.mousePosition.y;
        }
        else if (Input.GetMouseButton(0))
        {
            deltaY = Input.mousePosition.y - lastPosY;
            lastPosY = Input.mousePosition.y;

            selectedElement = null;
        }
        // Damping runs every frame, held or not, so a deltaY of 10 becomes 9.5, then 9.025, easing
        // toward zero after release.
        deltaY *= 0.95f;

        ScrollPanel();
        LerpToSelectedElement();
    }

    void ScrollPanel()
    {

    }

    void LerpToSelectedElement()
    {
        if (selectedElement == null)
            return;
    }

    void  OnDestroy()
    {
        
    }
}
