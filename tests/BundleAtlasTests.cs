/*
 * Tests loading images from AssetBundle bundles at run time. Bundle registers a bundle in
 * AssetBundles.Instance with one manifest entry per image size, and the tests pack those images
 * into RuntimeAtlas, show them through RuntimeRawImage with and without the atlas and through
 * RuntimeImageSwitcher, and run DownloadNeededBundles. Images finish loading over a few frames, so
 * each test steps with Frames before it checks the results.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BundleAtlasTests : GameTest
{
    /// <summary>
    /// The sprite rect always starts at 0, 0, so only the width and height vary between entries.
    /// </summary>
    private static RalroRoBundleManifestEntry Entry(string path, float width, float height)
    {
        return new RalroRoBundleManifestEntry
        {
            Path = path,
            Sprite = new RalroRoBundleManifestSpriteEntry { rect = new Rect(0f, 0f, width, height) }
        };
    }

    /// <summary>
    /// A bundle of AssetBundles holding one image per size; gives one bundle object per image.
    /// </summary>
    private static RalroRoBundleObject[] Bundle(bool inBuild, params Vector2[] sizes)
    {
        // At least one size is needed, because the bundle ID comes from the hash of the first key.
        var keys = new string[sizes.Length];
        var values = new RalroRoBundleManifestEntry[sizes.Length];
        var objects = new RalroRoBundleObject[sizes.Length];
        for (int i = 0; i < sizes.Length; i++)
        {
            // Each call makes new 32-digit GUID keys, and each bundle object points to its
            // manifest entry through the same key.
            keys[i] = Guid.NewGuid().ToString("N");
            values[i] = Entry("flag" + i, sizes[i].x, sizes[i].y);
            objects[i] = new RalroRoBundleObject { GUID = keys[i] };
        }
        AssetBundles.Instance.Bundles.Add(new RalroRoBundle { ID = keys[0].GetHashCode(), Name = "flags", Version = 2, InBuild = inBuild, Manifest = new RalroRoBundleManifest { Keys = keys, Values = values } });
        return objects;
    }

    [Fact]
    public void AtlasGivesPaddedCellsWithUvsInsideTheSheet()
    {
        RalroRoBundleObject[] images = Bundle(true, new Vector2(64, 64), new Vector2(128, 32), new Vector2(32, 100), new Vector2(200, 50));
        var nodes = new List<AtlasNode>();
        foreach (RalroRoBundleObject image in images)
            nodes.Add(RuntimeAtlas.GetTexture(image, false, null));
        Frames(2);

        for (int i = 0; i < nodes.Count; i++)
        {
            Rect a = nodes[i].rc, uv = nodes[i].uvRect;
            Assert.True(nodes[i].imageLoaded);
            // Each cell must keep the image's own size, unscaled, and its UV rect must lie inside
            // the sheet with a width above zero.
            Assert.Equal(images[i].Manifest.Sprite.Value.Rect.Value.vector.size, a.size);
            Assert.True(uv.xMin >= 0f && uv.yMin >= 0f && uv.xMax <= 1f && uv.yMax <= 1f && uv.width > 0f);
            for (int j = i + 1; j < nodes.Count; j++)
            {
                Rect b = nodes[j].rc;
                // Each pair of cells must be at least 2 pixels apart on one axis: for a cell that
                // ends at x 64, a cell beside it must start at x 66 or beyond.
                Assert.True(a.xMax + 2 <= b.xMin || b.xMax + 2 <= a.xMin || a.yMax + 2 <= b.yMin || b.yMax + 2 <= a.yMin, a + " / " + b);
            }
        }
    }

    [Fact]
    public void RuntimeRawImageGetsItsCellAndFadesInOnceTheImageHasLoaded()
    {
        RalroRoBundleObject flag = Bundle(true, new Vector2(48, 32))[0];
        var canvas = new GameObject("Canvas").AddComponent<Canvas>();
        var go = new GameObject("Flag");
        go.transform.SetParent(canvas.transform);
        RuntimeRawImage image = go.AddComponent<RuntimeRawImage>();

        image.textureObj = flag;
        Assert.False(image.ImageLoaded);
        Assert.Equal(0f, image.canvasRenderer.GetAlpha());

        Frames(2);
        Assert.True(image.ImageLoaded);
        // The image draws from the shared atlas texture, so its UV width is its 48 pixels as a
        // share of the atlas width.
        Assert.Equal(48f / RuntimeAtlas.renderTexture.width, image.uvRect.width);
        Assert.Same(RuntimeAtlas.renderTexture, image.mainTexture);
        // The fade-in then has up to 65 more frames to reach full alpha.
        Frames(65);
        Assert.Equal(1f, image.canvasRenderer.GetAlpha());
    }

    [Fact]
    public void ASwitchedImageOutsideTheAtlasShowsTheNewPicture()
    {
        RalroRoBundleObject[] pictures = Bundle(true, new Vector2(48, 32), new Vector2(64, 64));
        var canvas = new GameObject("Canvas").AddComponent<Canvas>();
        var go = new GameObject("Music");
        // The object stays inactive while it is set up, so its components start only after
        // UseAtlas is off and both sprites and IsOn are set.
        go.SetActive(false);
        go.transform.SetParent(canvas.transform);
        go.AddComponent<RuntimeRawImage>().UseAtlas = false;
        RuntimeImageSwitcher switcher = go.AddComponent<RuntimeImageSwitcher>();
        switcher.OffSprite = pictures[0];
        switcher.OnSprite = pictures[1];
        switcher.IsOn = false;
        go.SetActive(true);
        Frames(2);
        RuntimeRawImage image = go.GetComponent<RuntimeRawImage>();
        // Outside the atlas, the image shows the loaded texture itself, not
        // RuntimeAtlas.renderTexture.
        Assert.Same(pictures[0].LoadAsset<Texture2D>(), image.mainTexture);

        switcher.IsOn = true;
        Frames(2);
        Assert.True(image.ImageLoaded);
        Assert.Same(pictures[1].LoadAsset<Texture2D>(), image.mainTexture);
    }

    [Fact]
    public void LoadingTheNeededBundlesReportsOneAtTheEndAndABundleWithoutACachedCopyStaysUnusable()
    {
        RalroRoBundleObject kit = Bundle(false, new Vector2(256, 128))[0];

        var progress = new List<string>();
        var loaded = new List<bool>();
        AssetBundles.DownloadNeededBundles((label, p) => progress.Add(label + " " + p), loaded.Add);
        Frames(3);

        // Progress is reported as the label, a space and the value, so the last report must be the
        // label "loading..." at progress 1, and the done callback must run once, with false.
        Assert.Equal("loading... 1", progress[progress.Count - 1]);
        Assert.Equal(new[] { false }, loaded);
        Assert.Null(kit.LoadAsset<Texture2D>());
    }
}
