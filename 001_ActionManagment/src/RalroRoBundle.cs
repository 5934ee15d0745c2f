using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Google.FlatBuffers;
using UnityEngine;

/// <summary>
/// One asset bundle: the assets its manifest lists by GUID. A bundle in the build is read from the
/// build; any other is read from its downloaded copy in the cache, whose version RalroRoBundleData
/// keeps. The art is not here: every asset a bundle gives is a blank placeholder of the size its
/// manifest gives.
/// </summary>
[Serializable]
public class RalroRoBundle
{
    public int ID;
    public string Name;
    public int Version;
    public bool InBuild;
    /// <summary>
    /// What the bundle holds, as its build wrote it; the bundle file carries it as FlatBuffers.
    /// </summary>
    public RalroRoBundleManifest Manifest;

    [NonSerialized] private Dictionary<string, int> entryIndex;
    [NonSerialized] private Dictionary<string, UnityEngine.Object> assets = new Dictionary<string, UnityEngine.Object>();

    private string CachePath
    {
        get { return Path.Combine(Application.persistentDataPath, "AssetBundles", ID.ToString()); }
    }

    /// <summary>
    /// True while there is no downloaded copy of this version.
    /// </summary>
    public bool NeedToDownload
    {
        get
        {
            int version;
            return !RalroRoBundleData.Instance.OfflineBundleVersion.TryGetValue(ID, out version) || version < Version || !File.Exists(CachePath);
        }
    }

    public bool Contains(string guid)
    {
        return Array.IndexOf(Manifest.Keys, guid) >= 0;
    }

    /// <summary>
    /// Downloads the bundle when it needs it, reporting its progress under its name, and stores the
    /// version of the copy. loaded gets whether the bundle can be used; an unmet dependency stops
    /// the download.
    /// </summary>
    public IEnumerator Update(Action<string, float> progress, DownloadDependency dependency, Action<bool> loaded)
    {
        if (dependency != null && !dependency.Met())
        {
            loaded(false);
            yield break;
        }

        if (NeedToDownload)
        {
            progress(Name, 0f);
            // The transfer takes a frame; the copy is the bundle file its build writes.
            yield return null;
            Directory.CreateDirectory(Path.GetDirectoryName(CachePath));
            File.WriteAllBytes(CachePath, Build());
            RalroRoBundleData.Instance.OfflineBundleVersion[ID] = Version;
            RalroRoBundleData.Save();
            // A copy read before the download is read again on the next use.
            Unload();
            progress(Name, 1f);
        }

        loaded(true);
    }

    /// <summary>
    /// The manifest entry of the asset; false when the bundle is not there (not downloaded yet) or
    /// does not list it.
    /// </summary>
    public bool TryGetEntry(string guid, out FlatBufferClasses.RalroRoBundleManifestEntry entry)
    {
        entry = default(FlatBufferClasses.RalroRoBundleManifestEntry);
        if (Manifest.manifest == null)
        {
            byte[] data = InBuild ? Build() : File.Exists(CachePath) ? File.ReadAllBytes(CachePath) : null;
            if (data == null)
                return false;

            var manifest = FlatBufferClasses.RalroRoBundleManifest.GetRootAsRalroRoBundleManifest(new ByteBuffer(data));
            entryIndex = new Dictionary<string, int>();
            for (int i = 0; i < manifest.EntriesKeysLength; i++)
                entryIndex[manifest.EntriesKeys(i)] = i;
            Manifest.manifest = manifest;
        }

        int index;
        if (!entryIndex.TryGetValue(guid, out index))
            return false;
        entry = Manifest.manifest.Value.EntriesValues(index).Value;
        return true;
    }

    /// <summary>
    /// The asset already loaded for the GUID as T, or null.
    /// </summary>
    public T GetLoadedAsset<T>(string guid) where T : UnityEngine.Object
    {
        UnityEngine.Object asset;
        return assets.TryGetValue(guid, out asset) && asset != null ? asset as T : null;
    }

    /// <summary>
    /// Loads the asset once and keeps it until unloaded: a blank texture or sprite of the manifest's
    /// sprite rect, or a blank clip. Null when the bundle cannot give it.
    /// </summary>
    public T LoadAsset<T>(string guid) where T : UnityEngine.Object
    {
        T loaded = GetLoadedAsset<T>(guid);
        if (loaded != null)
            return loaded;

        FlatBufferClasses.RalroRoBundleManifestEntry entry;
        if (!TryGetEntry(guid, out entry))
            return null;

        UnityEngine.Object asset = null;
        var sprite = entry.Sprite;
        Rect rect = sprite.HasValue ? sprite.Value.Rect.Value.vector : new Rect();
        if (typeof(T) == typeof(Sprite))
        {
            var texture = new Texture2D((int)rect.width, (int)rect.height) { name = entry.Path };
            asset = Sprite.Create(texture, new Rect(0f, 0f, rect.width, rect.height), sprite.Value.Pivot.Value.vector, sprite.Value.PixelsPerUnit,
                sprite.Value.Extrude, (SpriteMeshType)sprite.Value.MeshTypeInternal, sprite.Value.Border.Value.vector);
        }
        else if (typeof(T).IsAssignableFrom(typeof(Texture2D)))
            asset = new Texture2D((int)rect.width, (int)rect.height) { name = entry.Path };
        else if (typeof(T) == typeof(AudioClip))
            asset = AudioClip.Create(entry.Path, 0, 1, 44100, false);

        assets[guid] = asset;
        return asset as T;
    }

    /// <summary>
    /// Destroys the asset loaded for the GUID; the next load makes it again.
    /// </summary>
    public void UnloadAsset(string guid)
    {
        UnityEngine.Object asset;
        if (assets.TryGetValue(guid, out asset))
        {
            assets.Remove(guid);
            UnityEngine.Object.Destroy(asset);
        }
    }

    /// <summary>
    /// Destroys every loaded asset and drops the read manifest.
    /// </summary>
    public void Unload()
    {
        foreach (var asset in assets.Values)
            UnityEngine.Object.Destroy(asset);
        assets.Clear();
        Manifest.manifest = null;
    }

    /// <summary>
    /// Unloads the bundle and deletes its downloaded copy, so it is downloaded again.
    /// </summary>
    public void ClearCache()
    {
        Unload();
        if (File.Exists(CachePath))
            File.Delete(CachePath);
        RalroRoBundleData.Instance.OfflineBundleVersion.Remove(ID);
        RalroRoBundleData.Save();
    }

    /// <summary>
    /// The bundle file: its manifest as FlatBuffers.
    /// </summary>
    private byte[] Build()
    {
        var builder = new FlatBufferBuilder(1024);
        Manifest.Save(builder);
        return builder.SizedByteArray();
    }
}
