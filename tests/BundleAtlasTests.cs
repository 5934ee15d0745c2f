using System;
using System.Collections.Generic;
using Google.FlatBuffers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BundleAtlasTests : GameTest
{
    private static RalroRoBundleManifestEntry Entry(string path, float width, float height)
    {
        return new RalroRoBundleManifestEntry
        {
            Path = path,
            Sprite = new RalroRoBundleManifestSpriteEntry { rect = new Rect(0f, 0f, width, height), pivot = new Vector2(0.5f, 0.5f), pixelsPerUnit = 100f, extrude = 1, meshTypeInternal = 1, border = new Vector4(1f, 2f, 3f, 4f) }
        };
    }

    /// <summary>
    /// A bundle of AssetBundles holding one image per size; gives one bundle object per image.
    /// </summary>
    private static RalroRoBundleObject[] Bundle(bool inBuild, params Vector2[] sizes)
    {
        var keys = new string[sizes.Length];
        var values = new RalroRoBundleManifestEntry[sizes.Length];
        var objects = new RalroRoBundleObject[sizes.Length];
        for (int i = 0; i < sizes.Length; i++)
        {
            keys[i] = Guid.NewGuid().ToString("N");
            values[i] = Entry("flag" + i, sizes[i].x, sizes[i].y);
            objects[i] = new RalroRoBundleObject { GUID = keys[i] };
        }
        AssetBundles.Instance.Bundles.Add(new RalroRoBundle { ID = keys[0].GetHashCode(), Name = "flags", Version = 2, InBuild = inBuild, Manifest = new RalroRoBundleManifest { Keys = keys, Values = values } });
        return objects;
    }

    [Fact]
    public void AtlasGivesPaddedCellsWithUvsInsideTheSheetAndAClearedAtlasStartsAgainAtTheCorner()
    {
        RuntimeAtlas.Clear();
        RalroRoBundleObject[] images = Bundle(true, new Vector2(64, 64), new Vector2(128, 32), new Vector2(32, 100), new Vector2(200, 50));
        var nodes = new List<AtlasNode>();
        foreach (RalroRoBundleObject image in images)
            nodes.Add(RuntimeAtlas.GetTexture(image, false, null));
        Frames(2);

        for (int i = 0; i < nodes.Count; i++)
        {
            Rect a = nodes[i].rc, uv = nodes[i].uvRect;
            Assert.True(nodes[i].imageLoaded);
            Assert.Equal(images[i].Manifest.Sprite.Value.Rect.Value.vector.size, a.size);
            Assert.True(uv.xMin >= 0f && uv.yMin >= 0f && uv.xMax <= 1f && uv.yMax <= 1f && uv.width > 0f);
            for (int j = i + 1; j < nodes.Count; j++)
            {
                Rect b = nodes[j].rc;
                Assert.True(a.xMax + 2 <= b.xMin || b.xMax + 2 <= a.xMin || a.yMax + 2 <= b.yMin || b.yMax + 2 <= a.yMin, a + " / " + b);
            }
        }

        RuntimeAtlas.Clear();
        AtlasNode again = RuntimeAtlas.GetTexture(images[2], false, null);
        Assert.Equal(new Rect(0f, 0f, 32f, 100f), again.rc);
        Assert.NotSame(nodes[2], again);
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
        Assert.Equal(48f / RuntimeAtlas.renderTexture.width, image.uvRect.width);
        Assert.Same(RuntimeAtlas.renderTexture, image.mainTexture);
        Frames(65);
        Assert.Equal(1f, image.canvasRenderer.GetAlpha());
    }

    [Fact]
    public void ManifestWrittenBySaveReadsBackWithTheSameEntries()
    {
        var manifest = new RalroRoBundleManifest
        {
            Keys = new[] { "a", "b" },
            Values = new[] { Entry("flags/a", 64f, 32f), new RalroRoBundleManifestEntry { Path = "sounds/b" } }
        };
        var builder = new FlatBufferBuilder(1);
        manifest.Save(builder);

        var read = FlatBufferClasses.RalroRoBundleManifest.GetRootAsRalroRoBundleManifest(new ByteBuffer(builder.SizedByteArray()));
        Assert.Equal(2, read.EntriesKeysLength);
        Assert.Equal(2, read.EntriesValuesLength);
        Assert.Equal("b", read.EntriesKeys(1));
        Assert.Equal("sounds/b", read.EntriesValues(1).Value.Path);
        Assert.False(read.EntriesValues(1).Value.Sprite.HasValue);

        FlatBufferClasses.RalroRoBundleManifestEntry a = read.EntriesValues(0).Value;
        FlatBufferClasses.RalroRoBundleManifestSpriteEntry sprite = a.Sprite.Value;
        Assert.Equal("a", read.EntriesKeys(0));
        Assert.Equal("flags/a", a.Path);
        Assert.Equal(new Rect(0f, 0f, 64f, 32f), sprite.Rect.Value.vector);
        Assert.Equal(new Vector2(0.5f, 0.5f), sprite.Pivot.Value.vector);
        Assert.Equal(100f, sprite.PixelsPerUnit);
        Assert.Equal(1u, sprite.Extrude);
        Assert.Equal(1, sprite.MeshTypeInternal);
        Assert.Equal(new Vector4(1f, 2f, 3f, 4f), sprite.Border.Value.vector);
    }

    [Fact]
    public void DownloadingTheNeededBundlesReportsOneAtTheEndAndMakesTheirAssetsLoad()
    {
        RalroRoBundleObject kit = Bundle(false, new Vector2(256, 128))[0];
        Assert.Null(kit.LoadAsset<Texture2D>());

        var progress = new List<string>();
        var loaded = new List<bool>();
        AssetBundles.DownloadNeededBundles((label, p) => progress.Add(label + " " + p), loaded.Add);
        Frames(3);

        Assert.Equal("loading... 1", progress[progress.Count - 1]);
        Assert.DoesNotContain(false, loaded);
        Assert.DoesNotContain(AssetBundles.Instance.Bundles.Find(b => b.Contains(kit.GUID)), AssetBundles.GetBundlesNeedToDownload());
        Texture2D texture = kit.LoadAsset<Texture2D>();
        Assert.Equal(256, texture.width);
        Assert.Equal(128, texture.height);

        AssetBundles.ClearCaches();
        Frames(1);
        Assert.True(texture == null);
        Assert.Null(kit.LoadAsset<Texture2D>());
    }
}
