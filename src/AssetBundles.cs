/*
 * Keeps one asset-backed list of bundles, loaded on first use and split by whether each bundle
 * ships in the build. External bundles are the ones that get unloaded and downloaded. Downloading
 * runs as a coroutine on a shared handler object, updating each external bundle in turn and
 * reporting progress through the callback. Cache clearing covers both groups.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class AssetBundles : ScriptableObject
{
    private const string AssetName = "AssetBundles";
    private const string AssetPath = "Resources/";
    private const string Extension = ".asset";

    public int Version;
    public List<RalroRoBundle> Bundles = new List<RalroRoBundle>();
    public List<RalroRoBundleObject> AdditionalAssets = new List<RalroRoBundleObject>();

    private static AssetBundles instance;

    /// <summary>
    /// Each access runs FindAll and returns a new list, so a loop that reads it on every iteration
    /// rebuilds the list each time.
    /// </summary>
    public List<RalroRoBundle> ExternalBundles
    {
        get
        {
            return this.Bundles.FindAll( b => { return !b.InBuild; } );
        }
    }

    public List<RalroRoBundle> InternalBundles
    {
        get
        {
            return this.Bundles.FindAll( b => { return b.InBuild; } );
        }
    }

    public static AssetBundles Instance
    {
        get
        {
            if (instance == null)
                instance = ScriptableObjectHelper.CreateOrLoadInstance<AssetBundles>( AssetName );
            return instance;
        }
    }

    public static void UnloadAssets()
    {
        for( int i = 0 ; i < Instance.ExternalBundles.Count ; i++ )
        {
            Instance.ExternalBundles[i].Unload();
        }
    }

    public static List<RalroRoBundle> GetBundlesNeedToDownload()
    {
        return Instance.Bundles.FindAll( b => !b.InBuild && b.NeedToDownload );
    }

    /// <summary>
    /// A ScriptableObject cannot start coroutines, so the work runs on the CoroutineHandler
    /// singleton; the returned Coroutine can be yielded on to wait for the whole download.
    /// </summary>
    public static Coroutine DownloadNeededBundles( Action<string, float> percentage, Action<bool> bundleWasLoaded )
    {
        return RalroRoSingleton< CoroutineHandler >.Instance.StartCoroutine( DownloadAllCoroutine( percentage, bundleWasLoaded ) );
    }

    private static IEnumerator DownloadAllCoroutine( Action<string, float> percentage, Action<bool> bundleWasLoaded )
    {
        for( int i = 0 ; i < Instance.ExternalBundles.Count ; i++ )
        {
            var bundle = Instance.ExternalBundles[i];

            // Progress is reported before each bundle starts and once more, 1, after the last;
            // with 4 bundles: 0, 0.25, 0.5, 0.75, 1.
            percentage("loading...", (float)i / Instance.ExternalBundles.Count );
            // Waits for this bundle's update before starting the next, so bundles go one at a
            // time; every external bundle is visited, not just those GetBundlesNeedToDownload
            // returns.
            yield return bundle.Update( percentage, null, bundleWasLoaded );
        }
        percentage("loading...", 1f );
    }

    public static void ClearCaches()
    {
        for ( int i = 0, count = Instance.InternalBundles.Count; i < count; ++i )
        {
            Instance.InternalBundles[ i ].ClearCache();
        }

        for ( int i = 0, count = Instance.ExternalBundles.Count; i < count; ++i )
        {
            Instance.ExternalBundles[ i ].ClearCache();
        }
    }
}
