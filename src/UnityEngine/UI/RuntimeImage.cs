namespace UnityEngine.UI
{
    /// <summary>
    /// Image whose sprite is its bundle object's cell in the shared runtime atlas, drawn from the
    /// atlas render texture; filled, coloured and enabled like any Image. Without a bundle object
    /// it keeps its own sprite.
    /// </summary>
    [AddComponentMenu("UI/Runtime Image")]
    public class RuntimeImage : Image, IRuntimeAtlasChanged
    {
        [SerializeField]
        RalroRoBundleObject m_TextureObj;

        public override Texture mainTexture
        {
            get { return m_TextureObj != null ? RuntimeAtlas.renderTexture : base.mainTexture; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            RuntimeAtlas.OnTextureChanged.Add(this);
            OnTextureChanged();
        }

        protected override void OnDisable()
        {
            RuntimeAtlas.OnTextureChanged.Remove(this);
            base.OnDisable();
        }

        /// <summary>
        /// Takes the sprite of its atlas cell once the image is in it; asks again when it loads.
        /// </summary>
        public void OnTextureChanged()
        {
            if (m_TextureObj == null)
                return;

            AtlasNode node = RuntimeAtlas.GetTexture(m_TextureObj, false, OnTextureChanged);
            sprite = node != null && node.imageLoaded ? node.Sprite : null;
        }
    }
}
