/*
 * A persistent singleton that acts as the loading screen. Before the first scene loads it
 * registers itself as LoadingGUI.Interface, and the coroutines it exposes through that interface
 * drive loading. The initializing coroutine switches to the "Loading" scene and waits for the next
 * level-loaded callback. The loading coroutine then loads the scene that GameManager names.
 */
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine;
using System;
using RalroRo.Attributes;

[RalroRoSingleton(DontDestroyOnLoad = true, LoadFromPrefab = false)]
public class Loading : RalroRoSingleton<Loading>, ILoadingGUI
{

#region Loading Interface
    public static event Action OnFinish = delegate () { };

    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void InitProxy()
    {
        LoadingGUI.Interface = Loading.Instance;
    }

    public IEnumerator InitializingCoroutine()
    {
        return StartLoading();
    }

    public IEnumerator AssetBundleCoroutine()
    {
        return null;
    }

    public IEnumerator LoadingCoroutine()
    {
        return AsyncLoadLevel();
    }

    public MonoBehaviour Behaviour
    {
        get
        {
            return this;
        }
    }
#endregion

    public ActionTweenRunner runner = new ActionTweenRunner();
    bool loaded;
    public static string CurrentSceneName;
    AsyncOperation async;

    public IEnumerator StartLoading()
    {
        cachedGameObject.SetActive(true);

        // Assigning an empty delegate drops every listener registered during an earlier load.
        Loading.OnFinish = delegate () { };

        Loading.Instance.gameObject.SetActive(true);

        async = null;

        loaded = false;
        SceneManager.LoadSceneAsync("Loading");

        while (!loaded)
            yield return null;
    }

    public void OnLevelWasLoaded(int level)
    {
        // Only the first level load after StartLoading sets the flag. Later loads do nothing until
        // StartLoading clears it again.
        if (!loaded)
        {
            loaded = true;
            return;
        }
    }

    IEnumerator AsyncLoadLevel()
    {
        // A NextSceneID of -1 means the scene is chosen by name; any other value loads by build
        // index.
        if (GameManager.NextSceneID == -1)
            async = SceneManager.LoadSceneAsync(GameManager.NextScene);
        else
            async = SceneManager.LoadSceneAsync(GameManager.NextSceneID);
        yield return async;
    }
}
