using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shared runtime atlas: one render texture that the bundle images shown by RuntimeRawImage
/// and RuntimeImage are copied into, packed by one AtlasNode tree with its 2-px padding. A cell is
/// given at once from the size the image's manifest gives, and the image is copied in when it has
/// loaded. A full sheet doubles up to MaxSize, then is cleared; either way the registered images
/// are told to fetch their cells again.
/// </summary>
public static class RuntimeAtlas
{
    private const int StartSize = 256;
    private const int MaxSize = 2048;

    public static Vector2 Size = new Vector2(StartSize, StartSize);
    public static RenderTexture renderTexture = NewRenderTexture();
    /// <summary>
    /// Copies an image into its cell; AtlasNode.Build sets its "_Parameter".
    /// </summary>
    public static Material copyMaterial = new Material(Shader.Find("Hidden/RuntimeAtlasCopy"));
    /// <summary>
    /// The images to tell when the render texture or the cells change.
    /// </summary>
    public static readonly HashSet<IRuntimeAtlasChanged> OnTextureChanged = new HashSet<IRuntimeAtlasChanged>();

    private static readonly AtlasNode root = new AtlasNode(0) { rc = new Rect(0f, 0f, StartSize, StartSize) };
    private static readonly Dictionary<string, AtlasNode> nodes = new Dictionary<string, AtlasNode>();

    /// <summary>
    /// The cell of the bundle object's image, placed on the first request; onLoaded is called once
    /// the image is in it. Null for no object or one whose bundle is not there. immediate loads and
    /// copies the image before returning.
    /// </summary>
    public static AtlasNode GetTexture(RalroRoBundleObject obj, bool immediate, Action onLoaded)
    {
        if (obj == null || obj.Manifest.ByteBuffer == null)
            return null;

        AtlasNode node;
        if (nodes.TryGetValue(obj.GUID, out node))
        {
            if (!node.imageLoaded)
                Subscribe(node, onLoaded);
            return node;
        }

        Rect rect = obj.Manifest.Sprite.Value.Rect.Value.vector;
        bool changed = false;
        node = root.Insert((int)rect.width, (int)rect.height, nodes.Count);
        while (node == null && Size.x < MaxSize)
        {
            Grow();
            changed = true;
            node = root.Insert((int)rect.width, (int)rect.height, nodes.Count);
        }
        if (node == null)
        {
            root.Clear();
            nodes.Clear();
            changed = true;
            node = root.Insert((int)rect.width, (int)rect.height, nodes.Count);
        }

        node.name = obj.GUID;
        node.BundleObject = obj;
        node.bundleObj = obj;
        nodes[obj.GUID] = node;
        Subscribe(node, onLoaded);
        if (changed)
            TellChanged();

        if (immediate)
            node.AsyncFinished(obj.LoadAsset<Texture2D>());
        else
            obj.LoadAssetAsync<Texture2D>(node.AsyncFinished);
        return node;
    }

    public static void DrawGizmos()
    {
        root.DrawGizmos();
    }

    /// <summary>
    /// Doubles the sheet: the free cells on its old edges grow, the old sheet is copied into the
    /// corner of the new render texture and every cell's UVs are computed again.
    /// </summary>
    private static void Grow()
    {
        Vector2 added = Size;
        // AtlasNode.IncreaseSize needs the new total in Size first.
        Size = Size + added;
        root.IncreaseSize(added, true);
        root.rc = new Rect(0f, 0f, Size.x, Size.y);

        RenderTexture grown = NewRenderTexture();
        // The old sheet is a cell at the corner, packed as AtlasNode.Build packs one.
        copyMaterial.SetVector("_Parameter", new Vector4((added.x - Size.x) / added.x, (added.y - Size.y) / added.y, added.x / Size.x, added.y / Size.y));
        Graphics.Blit(renderTexture, grown, copyMaterial);
        renderTexture.Release();
        renderTexture = grown;
        root.RecalculateUvRect();
    }

    private static RenderTexture NewRenderTexture()
    {
        var texture = new RenderTexture((int)Size.x, (int)Size.y, 0) { name = "RuntimeAtlas" };
        texture.Create();
        return texture;
    }

    /// <summary>
    /// Adds onLoaded once, however often the same image asks.
    /// </summary>
    private static void Subscribe(AtlasNode node, Action onLoaded)
    {
        node.OnAsyncFinished -= onLoaded;
        node.OnAsyncFinished += onLoaded;
    }

    private static void TellChanged()
    {
        foreach (IRuntimeAtlasChanged listener in new List<IRuntimeAtlasChanged>(OnTextureChanged))
            listener.OnTextureChanged();
    }
}
