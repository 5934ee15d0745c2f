/*
 * A UI graphic that draws one texture from a RalroRoBundleObject, in one of two modes. In atlas
 * mode it samples its node's uvRect inside the shared RuntimeAtlas render texture and rebuilds
 * when the atlas reports the image loaded. Otherwise it loads the texture directly and caches it.
 * Its alpha stays at zero until ImageLoaded and then fades in. On world-space canvases in play
 * mode, enabling is deferred: Update waits until the rect overlaps the camera's view, then runs
 * OnBecameVisible, which also runs Graphic's own enable step. Canvas groups above it decide
 * whether the mesh is rebuilt and whether the visibility test runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Serialization;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Runtime Raw Image")]
    public class RuntimeRawImage : MaskableGraphic, IRuntimeAtlasChanged
    {
        /// <summary>
        /// FormerlySerializedAs keeps references saved under the older field name.
        /// </summary>
        [SerializeField, FormerlySerializedAs("m_Tex")]
        RalroRoBundleObject m_TextureObj;
        [SerializeField]
        bool m_PreserveAspect;
        /// <summary>
        /// Set by the direct-load path in mainTexture and read by ImageLoaded outside atlas mode.
        /// </summary>
        private bool nonAtlasImageLoaded;
        /// <summary>
        /// Cached texture: the atlas render texture in atlas mode, otherwise the directly loaded
        /// texture. Null means mainTexture must fetch or load it again.
        /// </summary>
        private Texture m_mainTexture;
        [SerializeField]
        bool m_UseAtlas = true;

        protected RuntimeRawImage()
        {
            // Turns off legacy mesh generation, so Unity builds the mesh through the VertexHelper
            // overload of OnPopulateMesh.
            useLegacyMeshGeneration = false;
        }

        public bool preserveAspect
        {
            get { return m_PreserveAspect; }
            set
            {
                // Marks vertices dirty only when the value actually changes.
                if (SetPropertyUtility.SetStruct(ref m_PreserveAspect, value))
                    SetVerticesDirty();
            }
        }

        public RalroRoBundleObject textureObj
        {
            get { return m_TextureObj; }
            set
            {
                // Setting the same object again returns early, so no atlas request or reload
                // happens.
                if (m_TextureObj == value)
                    return;

                m_TextureObj = value;
                // In atlas mode the request passes OnImageLoadedToAtlas, so geometry is rebuilt
                // once the image reaches the atlas. Outside it the cached texture is dropped, so
                // mainTexture loads the new object's.
                if (UseAtlas)
                    RuntimeAtlas.GetTexture(m_TextureObj, false, OnImageLoadedToAtlas);
                else
                    m_mainTexture = null;
                UpdateGeometry();
            }
        }

        public bool UseAtlas
        {
            get { return m_UseAtlas; }
            set { m_UseAtlas = value; }
        }

        public bool ImageLoaded
        {
            get
            {
                // In atlas mode, reading node also requests the texture from the atlas; otherwise
                // the flag from the direct load is used.
                return UseAtlas ? node != null && node.imageLoaded : nonAtlasImageLoaded;
            }
        }

        public override Texture mainTexture
        {
            get
            {
                if (m_mainTexture == null)
                {
                    // In atlas mode every image draws from the atlas's shared render texture; its
                    // own region comes from uvRect.
                    if (UseAtlas)
                        m_mainTexture = RuntimeAtlas.renderTexture;
                    else
                    {
                        // The flag is cleared first, so ImageLoaded stays false and alpha stays at
                        // zero until a texture arrives.
                        nonAtlasImageLoaded = false;
                        // The load is handled both through its return value and through its
                        // callback, and both paths set the same cached state.
                        Texture2D tex =
                        textureObj.LoadAssetAsync<Texture2D>(t =>
                        {
                            t.filterMode = FilterMode.Bilinear;
                            // The cache is set before OnTextureChanged runs, so that method's
                            // nested read of mainTexture returns the cache instead of starting
                            // another load.
                            m_mainTexture = t;
                            nonAtlasImageLoaded = true;
                            OnTextureChanged();
                        });
                        if (tex != null)
                        {
                            m_mainTexture = tex;
                            nonAtlasImageLoaded = true;
                            // A texture returned at once is shown at full alpha right away, with
                            // no fade.
                            canvasRenderer.SetAlpha(1);
                            OnTextureChanged();
                        }
                    }
                }

                return m_mainTexture;
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            // Stops receiving atlas change notices while disabled; OnBecameVisible subscribes
            // again.
            if (UseAtlas)
                RuntimeAtlas.OnTextureChanged.Remove(this);
        }

        /// <summary>
        /// Runs Graphic's enable work at the point the image first becomes visible. It refreshes
        /// canvas-group state, removes the graphic from raycasting when it is not a raycast target,
        /// and subscribes to atlas changes. It then pushes the texture to the renderer before
        /// calling base.OnEnable, which the OnEnable override does not call itself.
        /// </summary>
        public void OnBecameVisible()
        {
            OnCanvasGroupChanged();
            if (!raycastTarget)
                GraphicRegistry.UnregisterGraphicForCanvas(canvas, this);
            if (UseAtlas)
                RuntimeAtlas.OnTextureChanged.Add(this);
            OnTextureChanged();
            base.OnEnable();
        }

        bool visible = false;
        Vector3[] corners = new Vector3[4];
        /// <summary>
        /// Alpha of the canvas group found by OnCanvasGroupChanged; below 0.1 the visibility test
        /// is skipped.
        /// </summary>
        float m_GroupsAlpha = 1f;
        void Update()
        {

            if (m_GroupsAlpha < 0.1f)
                return;

            // Once visible, the check stops until OnEnable clears the flag again.
            if (visible)
                return;

            if (canvas.renderMode != RenderMode.WorldSpace)
                return;

            rectTransform.GetWorldCorners(corners);
            // The camera's position with z set to 0 is used as the centre of its view.
            var pos = canvas.worldCamera.transform.position.SetZ(0);
            // Height of a perspective camera's view on the z = 0 plane, 2 * |z| * tan(fov / 2),
            // for a camera at negative z. Example: z = -10 and fov 60 give 20 * tan 30° ≈ 11.55.
            float vertExtent = canvas.worldCamera.transform.position.z * -2.0f * Mathf.Tan(canvas.worldCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
            float horzExtent = vertExtent * canvas.worldCamera.aspect;

            var center = new Rect(pos.x - horzExtent * 0.5f, pos.y - vertExtent * 0.5f, horzExtent, vertExtent);
            // GetWorldCorners fills bottom-left, top-left, top-right and bottom-right, so corners
            // 0 and 2 span the rect.
            var rect = new Rect(corners[0].x, corners[0].y, corners[2].x - corners[0].x, corners[2].y - corners[0].y);
            if (visible && !rect.Overlaps(center, true))
                visible = false;
            // allowInverse lets the overlap test accept rects with negative width or height.
            if (!visible && rect.Overlaps(center, true))
            {
                OnBecameVisible();
                visible = true;
            }
        }

        protected override void OnEnable()
        {
            // Clears visibility so that world-space images wait for Update's test. In edit mode
            // and on other canvas modes the image is treated as visible at once.
            visible = false;
            if (!Application.isPlaying || canvas.renderMode != RenderMode.WorldSpace)
                OnBecameVisible();
        }

        protected override void UpdateGeometry()
        {
            // Until the image is loaded, the graphic is kept fully transparent and its mesh is not
            // rebuilt.
            if (ImageLoaded)
            {
                // In play mode the graphic fades to full alpha over one second, ignoring time
                // scale.
                if (Application.isPlaying)
                    CrossFadeAlpha(1, 1, true);
                else
                    canvasRenderer.SetAlpha(1);
            }
            else
            {
                canvasRenderer.SetAlpha(0);
                return;
            }
            // The mesh is rebuilt only while the canvas groups above allow interaction.
            if (m_GroupsAllowInteraction)
                base.UpdateGeometry();
        }

        /// <summary>
        /// Starts false, so no mesh is built until OnCanvasGroupChanged finds the groups
        /// interactable.
        /// </summary>
        private bool m_GroupsAllowInteraction;
        private readonly List<CanvasGroup> m_CanvasGroupCache = new List<CanvasGroup>();

        protected override void OnCanvasGroupChanged()
        {
            bool groupAllowInteraction = true;
            m_GroupsAlpha = 1f;
            // Walks up from this object through its parents. The walk stops at the first level
            // whose group is not interactable or ignores parent groups. m_GroupsAlpha ends as the
            // alpha of the last group read, not a product of all alphas.
            for (var parent = this.transform; parent != null; parent = parent.parent)
            {
                parent.GetComponents(m_CanvasGroupCache);
                bool shouldBreak = false;
                for (int i = 0; i < m_CanvasGroupCache.Count; i++)
                {
                    m_GroupsAlpha = m_CanvasGroupCache[i].alpha;
                    if (!m_CanvasGroupCache[i].interactable)
                    {
                        groupAllowInteraction = false;
                        shouldBreak = true;
                    }
                    if (m_CanvasGroupCache[i].ignoreParentGroups)
                        shouldBreak = true;
                }
                if (shouldBreak)
                    break;
            }

            // Rebuilds only when interaction switches from blocked to allowed.
            if (groupAllowInteraction != m_GroupsAllowInteraction)
            {
                m_GroupsAllowInteraction = groupAllowInteraction;
                if (m_GroupsAllowInteraction)
                    UpdateGeometry();
            }
        }

        public void OnTextureChanged()
        {
            // In atlas mode the cache is dropped so that mainTexture reads
            // RuntimeAtlas.renderTexture again; a directly loaded texture is kept.
            if (UseAtlas)
                m_mainTexture = null;

            canvasRenderer.SetTexture(mainTexture);
            UpdateGeometry();
        }

        /// <summary>
        /// Editor hook that forces a geometry rebuild.
        /// </summary>
        [RalroRoEditor]
        public void Reb()
        {
            UpdateGeometry();
        }

        public AtlasNode node
        {
            // Each read asks RuntimeAtlas for the node, passing the load callback. The result is
            // null outside atlas mode or while the atlas has no node for this texture.
            get { return UseAtlas ? RuntimeAtlas.GetTexture(m_TextureObj, false, OnImageLoadedToAtlas) : null; }
        }

        void OnImageLoadedToAtlas()
        {
            UpdateGeometry();
        }

        public Rect uvRect
        {
            // Outside atlas mode the whole texture is used. In atlas mode node must exist, so
            // SetNativeSize and OnPopulateMesh check for a null node before reading this.
            get { return UseAtlas ? node.uvRect : new Rect(0f, 0f, 1f, 1f); }
        }

        public override void SetNativeSize()
        {
            // As in OnPopulateMesh, there is no size until the atlas holds a node for this texture.
            if (UseAtlas && node == null)
                return;
            Texture tex = mainTexture;
            if (tex != null)
            {
                // Native size is the sampled part of the texture; for example, a 2048-pixel-wide
                // atlas with a uv width of 0.125 gives 256 pixels.
                int w = Mathf.RoundToInt(tex.width * uvRect.width);
                int h = Mathf.RoundToInt(tex.height * uvRect.height);
                // Collapsing the anchors to a point makes sizeDelta equal to the rect's actual
                // size.
                rectTransform.anchorMax = rectTransform.anchorMin;
                rectTransform.sizeDelta = new Vector2(w, h);
            }
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            if (UseAtlas && node == null)
                return;
            if (mainTexture != null)
            {
                // The drawing rect is packed as (xMin, yMin, xMax, yMax). The four vertices run
                // bottom-left, top-left, top-right and bottom-right, and the two triangles 0-1-2
                // and 2-3-0 cover the quad.
                var v = GetDrawingDimensions();
                Color32 color32 = color;
                vh.AddVert(new Vector3(v.x, v.y), color32, new Vector2(uvRect.xMin, uvRect.yMin));
                vh.AddVert(new Vector3(v.x, v.w), color32, new Vector2(uvRect.xMin, uvRect.yMax));
                vh.AddVert(new Vector3(v.z, v.w), color32, new Vector2(uvRect.xMax, uvRect.yMax));
                vh.AddVert(new Vector3(v.z, v.y), color32, new Vector2(uvRect.xMax, uvRect.yMin));
                vh.AddTriangle(0, 1, 2);
                vh.AddTriangle(2, 3, 0);
            }
        }

        Vector4 GetDrawingDimensions()
        {
            var dimensions = new Vector4();
            var pixelAdjustedRect = GetPixelAdjustedRect();
            if (preserveAspect)
            {
                // The aspect ratio comes from the bundle manifest's sprite rect, not from the
                // texture. Example: a 200×100 sprite (ratio 2) in a 100×100 rect is drawn 50 high,
                // and y moves up by 50 × pivot.y, which is 25 at pivot 0.5.
                var spriteSize = textureObj.Manifest.Sprite.Value.Rect.Value.vector.size;
                float spriteRatio = spriteSize.x / spriteSize.y;
                float rectRatio = pixelAdjustedRect.width / pixelAdjustedRect.height;

                if (spriteRatio > rectRatio)
                {
                    var oldHeight = pixelAdjustedRect.height;
                    pixelAdjustedRect.height = pixelAdjustedRect.width * (1.0f / spriteRatio);
                    pixelAdjustedRect.y += (oldHeight - pixelAdjustedRect.height) * rectTransform.pivot.y;
                }
                else
                {
                    var oldWidth = pixelAdjustedRect.width;
                    pixelAdjustedRect.width = pixelAdjustedRect.height * spriteRatio;
                    pixelAdjustedRect.x += (oldWidth - pixelAdjustedRect.width) * rectTransform.pivot.x;
                }
            }

            dimensions = new Vector4(
                    pixelAdjustedRect.x,
                    pixelAdjustedRect.y,
                    pixelAdjustedRect.x + pixelAdjustedRect.width,
                    pixelAdjustedRect.y + pixelAdjustedRect.height);
            return dimensions;
        }

        public void OnDrawGizmosSelected()
        {
            // Draws the shared atlas's gizmos whenever this image is selected.
            RuntimeAtlas.DrawGizmos();
        }
    }
}
