using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Google.FlatBuffers;
using UnityEngine;

/// <summary>
/// One asset bundle: the assets its manifest lists by GUID. A bundle in the build is read from the
/// build; any other is read from its downloaded copy in the cache, whose version RalroRoBundleData
/// keeps. The engine's AssetBundle gives the assets by their manifest paths.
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
    [NonSerialized] private AssetBundle assetBundle;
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
    /// Makes the bundle ready for use; loaded gets whether it can be used. An unmet dependency
    /// stops it, and since no server is named for the bundles outside the build, only a copy
    /// already in the cache can be used.
    /// </summary>
    public IEnumerator Update(Action<string, float> progress, DownloadDependency dependency, Action<bool> loaded)
    {
        if (dependency != null && !dependency.Met())
        {
            loaded(false);
            yield break;
        }

        loaded(!NeedToDownload);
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
            assetBundle = AssetBundle.LoadFromMemory(data);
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
    /// Loads the asset once from the bundle and keeps it until unloaded. Null when the bundle
    /// cannot give it.
    /// </summary>
    public T LoadAsset<T>(string guid) where T : UnityEngine.Object
    {
        T loaded = GetLoadedAsset<T>(guid);
        if (loaded != null)
            return loaded;

        FlatBufferClasses.RalroRoBundleManifestEntry entry;
        if (!TryGetEntry(guid, out entry))
            return null;

        T asset = assetBundle.LoadAsset<T>(entry.Path);
        assets[guid] = asset;
        return asset;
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
