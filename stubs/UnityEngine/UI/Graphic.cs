// Stand-in for the Unity engine's UI: UnityEngine.UI.Graphic, the base of everything drawn on a canvas. It draws
// nothing, but keeps the engine's order of work: a change marks the mesh or material dirty, and the canvas then has
// the graphic rebuild (UpdateGeometry -> OnPopulateMesh, UpdateMaterial -> mainTexture) before the frame ends.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(CanvasRenderer))]
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        private static readonly HashSet<Graphic> s_Dirty = new HashSet<Graphic>(ReferenceEqualityComparer.Instance);

        [SerializeField]
        private Color m_Color = Color.white;

        [SerializeField]
        private bool m_RaycastTarget = true;

        private CanvasRenderer m_CanvasRenderer;
        private bool m_VertsDirty;
        private bool m_MaterialDirty;
        private Coroutine m_AlphaTween;

        protected Graphic()
        {
            useLegacyMeshGeneration = true;
        }

        protected bool useLegacyMeshGeneration { get; set; }

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color.r == value.r && m_Color.g == value.g && m_Color.b == value.b && m_Color.a == value.a)
                {
                    return;
                }
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        /// <summary>The nearest enabled canvas on this object or a parent.</summary>
        public Canvas canvas
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Canvas c = t.GetComponent<Canvas>();
                    if (c != null && c.enabled)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (m_CanvasRenderer == null || m_CanvasRenderer.gameObject != gameObject)
                {
                    m_CanvasRenderer = GetComponent<CanvasRenderer>();
                    if (m_CanvasRenderer == null)
                    {
                        m_CanvasRenderer = gameObject.AddComponent<CanvasRenderer>();
                    }
                }
                return m_CanvasRenderer;
            }
        }

        public RectTransform rectTransform => transform as RectTransform;

        /// <summary>
        /// Unity's base Graphic returns a white texture here; this stub returns null, so a subclass
        /// that doesn't override it gives the CanvasRenderer no texture.
        /// </summary>
        public virtual Texture mainTexture => null;

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        /// <summary>
        /// Empty in this stub; Unity marks the layout for rebuild and calls the registered
        /// layout-dirty callbacks.
        /// </summary>
        public virtual void SetLayoutDirty()
        {
        }

        public virtual void SetVerticesDirty()
        {
            if (!IsActive())
            {
                return;
            }
            m_VertsDirty = true;
            s_Dirty.Add(this);
        }

        public virtual void SetMaterialDirty()
        {
            if (!IsActive())
            {
                return;
            }
            m_MaterialDirty = true;
            s_Dirty.Add(this);
        }

        /// <summary>What the canvas does before drawing: every dirty graphic rebuilds; an exception is logged.</summary>
        internal static void RebuildDirtyGraphics()
        {
            if (s_Dirty.Count == 0)
            {
                return;
            }
            Graphic[] dirty = new Graphic[s_Dirty.Count];
            s_Dirty.CopyTo(dirty);
            s_Dirty.Clear();
            foreach (Graphic g in dirty)
            {
                if (g == null || !g.IsActive())
                {
                    continue;
                }
                try
                {
                    g.Rebuild();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        private void Rebuild()
        {
            if (m_VertsDirty)
            {
                m_VertsDirty = false;
                UpdateGeometry();
            }
            if (m_MaterialDirty)
            {
                m_MaterialDirty = false;
                UpdateMaterial();
            }
        }

        /// <summary>Builds the mesh through OnPopulateMesh and hands it to the CanvasRenderer.</summary>
        protected virtual void UpdateGeometry()
        {
            // Unlike Unity, no IMeshModifier components such as Shadow or Outline alter the mesh,
            // and only its vertex count is kept, not the mesh itself.
            using (VertexHelper vh = new VertexHelper())
            {
                RectTransform rt = rectTransform;
                if (rt != null && rt.rect.width >= 0f && rt.rect.height >= 0f)
                {
                    OnPopulateMesh(vh);
                }
                canvasRenderer.vertexCount = vh.currentVertCount;
            }
        }

        protected virtual void UpdateMaterial()
        {
            // Unity also sets the CanvasRenderer's material; this stub passes only the texture.
            canvasRenderer.SetTexture(mainTexture);
        }

        /// <summary>One quad over the rect in the graphic's colour.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = GetPixelAdjustedRect();
            Color32 color32 = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), color32, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), color32, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), color32, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), color32, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        public Rect GetPixelAdjustedRect()
        {
            RectTransform rt = rectTransform;
            // Always the plain rect; Unity adjusts it to whole pixels on a pixel-perfect
            // screen-space canvas.
            return rt != null ? rt.rect : new Rect(0f, 0f, 0f, 0f);
        }

        public virtual void SetNativeSize()
        {
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            GraphicRegistry.RegisterGraphicForCanvas(canvas, this);
            SetAllDirty();
        }

        protected override void OnDisable()
        {
            GraphicRegistry.UnregisterGraphic(this);
            s_Dirty.Remove(this);
            CanvasRenderer cr = m_CanvasRenderer != null ? m_CanvasRenderer : GetComponent<CanvasRenderer>();
            if (cr != null)
            {
                cr.Clear();
            }
            base.OnDisable();
        }

        /// <summary>
        /// Tweens the CanvasRenderer's alpha to the target over the duration (scaled or real time); at once when the
        /// object is inactive or the duration is not positive.
        /// </summary>
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            if (m_AlphaTween != null)
            {
                StopCoroutine(m_AlphaTween);
                m_AlphaTween = null;
            }
            // Unity fades the alpha of the CanvasRenderer's colour through a colour tween
            // (GetColor/SetColor); this stub fades the separate value of GetAlpha/SetAlpha and
            // leaves that colour as it is.
            float from = canvasRenderer.GetAlpha();
            if (from.Equals(alpha))
            {
                return;
            }
            if (!gameObject.activeInHierarchy || duration <= 0f)
            {
                canvasRenderer.SetAlpha(alpha);
                return;
            }
            m_AlphaTween = StartCoroutine(AlphaTween(from, alpha, duration, ignoreTimeScale));
        }

        private IEnumerator AlphaTween(float from, float to, float duration, bool ignoreTimeScale)
        {
            float elapsed = 0f;
            while (elapsed < duration)
            {
                elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                canvasRenderer.SetAlpha(Mathf.Lerp(from, to, Mathf.Clamp01(elapsed / duration)));
                yield return null;
            }
            canvasRenderer.SetAlpha(to);
            m_AlphaTween = null;
        }

        /// <summary>Whether a screen point (pixels) falls on the graphic's rect and no CanvasGroup above blocks raycasts.</summary>
        internal bool HitTest(Vector2 screenPoint)
        {
            RectTransform rt = rectTransform;
            Canvas c = canvas;
            if (rt == null || c == null)
            {
                return false;
            }
            // Unity tests the point against the rect itself and also asks each
            // ICanvasRaycastFilter, such as an Image's alpha test; this stub checks only the box
            // around the projected corners, larger for a rotated rect, and the CanvasGroups.
            Vector3[] corners = new Vector3[4];
            rt.GetWorldCorners(corners);
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (Vector3 corner in corners)
            {
                Vector2 s = c.WorldToScreenPoint(corner);
                if (float.IsNaN(s.x) || float.IsNaN(s.y))
                {
                    return false;
                }
                minX = Mathf.Min(minX, s.x);
                minY = Mathf.Min(minY, s.y);
                maxX = Mathf.Max(maxX, s.x);
                maxY = Mathf.Max(maxY, s.y);
            }
            if (screenPoint.x < minX || screenPoint.x > maxX || screenPoint.y < minY || screenPoint.y > maxY)
            {
                return false;
            }
            for (Transform t = transform; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                {
                    if (!group.enabled)
                    {
                        continue;
                    }
                    if (!group.blocksRaycasts)
                    {
                        return false;
                    }
                    stop |= group.ignoreParentGroups;
                }
                if (stop)
                {
                    break;
                }
            }
            return true;
        }
    }
}
