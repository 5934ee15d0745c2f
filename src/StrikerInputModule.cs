/*
 * After the base module deactivates, each direct touch still on screen has its pointer data marked
 * as not eligible for click, so its later release is not treated as a click. Indirect touches are
 * skipped.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StrikerInputModule : StandaloneInputModule
{
    public override void DeactivateModule()
    {
        base.DeactivateModule();
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch input = Input.GetTouch(i);
            if (input.type == TouchType.Indirect)
                continue;
            bool pressed, released;
            PointerEventData touchPointerEventData = GetTouchPointerEventData(input, out pressed, out released);
            touchPointerEventData.eligibleForClick = false;
        }
    }
}
