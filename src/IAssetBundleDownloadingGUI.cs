/*
 * Exposes asset bundle downloading as an IEnumerator for the caller to run as a coroutine.
 */
using System.Collections;
public interface IAssetBundleDownloadingGUI
{
    IEnumerator DownloadAssetBundles();
}
