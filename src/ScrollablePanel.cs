/*
 * Hides a panel whenever its rectangle leaves the camera's view by driving a CanvasGroup's alpha.
 * Each frame it compares the panel's world corners with the area a perspective camera sees at z=0,
 * and it writes alpha only when visibility flips.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollablePanel : UIBehaviour
{
    /// <summary>
    /// Starts false, so a panel already in view is set to alpha 1 on its first Update.
    /// </summary>
    private bool visible;

    public CanvasGroup cGroup;

    [System.NonSerialized]
    private RectTransform m_RectTransform;

    [System.NonSerialized]
    private Canvas m_Canvas;

    public RectTransform rectTransform
    {
        get
        {
            return m_RectTransform ?? (m_RectTransform = GetComponent<RectTransform>());
        }
    }
    Vector3[] corners = new Vector3[4];

    public Canvas canvas
    {
        get
        {
            if (m_Canvas == null)
            {
                CacheCanvas();
            }
            return m_Canvas;
        }
    }

    void CacheCanvas()
    {
        // Takes the first Canvas from GetComponentsInParent, which is the nearest one up the
        // hierarchy; a pooled list avoids allocating on each call.
        var list = RalroRo.Helpers.ListPool<Canvas>.Get();
        gameObject.GetComponentsInParent(false, list);
        if (list.Count > 0)
            m_Canvas = list[0];
        RalroRo.Helpers.ListPool<Canvas>.Release(list);
    }

    private void Update()
    {
        rectTransform.GetWorldCorners(corners);
        Vector3 cameraPos = canvas.worldCamera.transform.position.SetZ(0);
        // Visible height at the z=0 plane is 2 × distance × tan(fov/2), with distance taken as the
        // negated camera z. For example, a camera at z -10 with fov 60° sees about 11.55 units.
        var height = 2.0f * -canvas.worldCamera.transform.position.z * Mathf.Tan(canvas.worldCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
        var width = height * canvas.worldCamera.aspect;
        Rect visibleRect = new Rect(cameraPos.x - width * 0.5f, cameraPos.y - height * 0.5f, width, height);
        // GetWorldCorners puts the bottom-left corner at index 0 and the top-right at index 2.
        Rect thisRect = new Rect(corners[0].x, corners[0].y, corners[2].x - corners[0].x, corners[2].y - corners[0].y);
        if (visible && !thisRect.Overlaps(visibleRect, true))
        {
            cGroup.alpha = 0;
            visible = false;
        }
        else if (!visible && thisRect.Overlaps(visibleRect, true))
        {
            cGroup.alpha = 1;
            visible = true;
        }
        return;
    }
}
