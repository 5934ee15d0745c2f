// Stand-in for the Unity engine's UI: UnityEngine.Canvas, the root the UI graphics belong to. It draws nothing;
// once a frame (and on ForceUpdateCanvases) it has the graphics that changed rebuild their mesh, as before drawing.
using UnityEngine.UI;

namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; } = RenderMode.ScreenSpaceOverlay;
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public float scaleFactor { get; set; } = 1f;

        public bool isRootCanvas => ParentCanvas() == null;

        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Canvas c = ParentCanvas(); c != null; c = c.ParentCanvas())
                {
                    root = c;
                }
                return root;
            }
        }

        private Canvas ParentCanvas()
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                Canvas c = t.GetComponent<Canvas>();
                if (c != null && c.enabled)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>Rebuilds every graphic whose mesh or material is out of date.</summary>
        public static void ForceUpdateCanvases()
        {
            Graphic.RebuildDirtyGraphics();
        }

        private void LateUpdate()
        {
            Graphic.RebuildDirtyGraphics();
        }

        /// <summary>
        /// Where a world point of this canvas's UI falls on the screen, in pixels: an overlay canvas (or a camera
        /// canvas without a camera) is laid out in pixels already; otherwise the root canvas's camera projects it
        /// (perspective, looking along its forward axis).
        /// </summary>
        internal Vector2 WorldToScreenPoint(Vector3 world)
        {
            Canvas root = rootCanvas;
            Camera cam = root.worldCamera;
            if (root.renderMode == RenderMode.ScreenSpaceOverlay || cam == null)
            {
                return world;
            }
            Vector3 p = Quaternion.Inverse(cam.transform.rotation) * (world - cam.transform.position);
            if (p.z <= 0f)
            {
                return new Vector2(float.NaN, float.NaN);
            }
            float halfHeight = p.z * Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfWidth = halfHeight * cam.aspect;
            float nx = p.x / halfWidth;
            float ny = p.y / halfHeight;
            return new Vector2((nx + 1f) * 0.5f * cam.pixelWidth, (ny + 1f) * 0.5f * cam.pixelHeight);
        }
    }
}
