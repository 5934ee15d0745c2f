using System.Collections;
using UnityEngine;

/// <summary>
/// The screen that runs LoadingGUI's stages: each stage is a coroutine it hosts (null skips it).
/// </summary>
public interface ILoadingGUI
{
    MonoBehaviour Behaviour { get; }
    IEnumerator InitializingCoroutine();
    IEnumerator AssetBundleCoroutine();
    IEnumerator LoadingCoroutine();
}
