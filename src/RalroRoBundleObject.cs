using System;
using UnityEngine;

/// <summary>
/// A reference to one asset of a bundle, by the GUID the bundle's manifest lists it under.
/// </summary>
[Serializable]
public class RalroRoBundleObject
{
    public string GUID;

    [NonSerialized] private RalroRoBundle bundle;

    /// <summary>
    /// The bundle of AssetBundles whose manifest lists the GUID, or null.
    /// </summary>
    private RalroRoBundle Bundle
    {
        get
        {
            if (bundle == null)
                bundle = AssetBundles.Instance.Bundles.Find(b => b.Contains(GUID));
            return bundle;
        }
    }

    /// <summary>
    /// The asset's entry in its bundle's manifest; an empty entry (no ByteBuffer) while the bundle
    /// is not there.
    /// </summary>
    public FlatBufferClasses.RalroRoBundleManifestEntry Manifest
    {
        get
        {
            FlatBufferClasses.RalroRoBundleManifestEntry entry;
            if (Bundle != null)
                Bundle.TryGetEntry(GUID, out entry);
            else
                entry = default(FlatBufferClasses.RalroRoBundleManifestEntry);
            return entry;
        }
    }

    /// <summary>
    /// Loads the asset at once; null when its bundle cannot give it.
    /// </summary>
    public T LoadAsset<T>() where T : UnityEngine.Object
    {
        return Bundle != null ? Bundle.LoadAsset<T>(GUID) : null;
    }

    /// <summary>
    /// An asset already loaded is returned and handed to onLoaded at once; otherwise null is
    /// returned and the asset is loaded and handed over on the next frame.
    /// </summary>
    public T LoadAssetAsync<T>(Action<T> onLoaded) where T : UnityEngine.Object
    {
        T asset = Bundle != null ? Bundle.GetLoadedAsset<T>(GUID) : null;
        if (asset != null)
        {
            onLoaded(asset);
            return asset;
        }

        CoroutineHandler.Invoke(() => onLoaded(LoadAsset<T>()), 0f, string.Empty, true);
        return null;
    }

    /// <summary>
    /// Destroys the loaded asset; the next load makes it again.
    /// </summary>
    public void Unload()
    {
        if (Bundle != null)
            Bundle.UnloadAsset(GUID);
    }
}
