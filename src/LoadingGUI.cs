/*
 * Runs a staged loading sequence on the MonoBehaviour exposed by the static Interface, which must
 * be set first: initialize, optional StorageManager.SaveAll, asset bundles,
 * GameManager.BetweenSceneLoad(false), loading, then onFinish. Each stage is started as a nested
 * coroutine and yielded, so it completes before the next begins; a stage whose enumerator is null
 * is skipped.
 */
using System;
using System.Collections;
using ActionManagment;
using UnityEngine;

public class LoadingGUI
{
    private static IEnumerator currentLoadingEnumerator;
    public static ILoadingGUI Interface;

    public static void StartLoadingMethod(Action onFinish, bool saveContent)
    {
        if (Interface == null)
        {
            Debug.LogError("ILoadingGUI Interface is not set!");
            return;
        }

        Interface.Behaviour.gameObject.SetActive(true);

        // Starting again stops the previous sequence first, so only the newest one goes on to call
        // its onFinish.
        if (currentLoadingEnumerator != null)
        {
            Interface.Behaviour.StopCoroutine(currentLoadingEnumerator);
        }

        currentLoadingEnumerator = LoadingCoroutine(onFinish, saveContent);

        Interface.Behaviour.StartCoroutine(currentLoadingEnumerator);
    }

    public static IEnumerator LoadingCoroutine(Action onFinish, bool saveContent)
    {
        IEnumerator currentEnumerator = null;

        //Initialize
        if (Interface != null)
            currentEnumerator = Interface.InitializingCoroutine();

        if (currentEnumerator != null)
            yield return Interface.Behaviour.StartCoroutine(currentEnumerator);
        currentEnumerator = null;

        //Save
        if (saveContent)
            StorageManager.SaveAll();

        //AssetBundlePart
        if (Interface != null)
            currentEnumerator = Interface.AssetBundleCoroutine();

        if (currentEnumerator != null)
            yield return Interface.Behaviour.StartCoroutine(currentEnumerator);
        currentEnumerator = null;

        //Loading

        GameManager.BetweenSceneLoad(false);
        
        if (Interface != null)
            currentEnumerator = Interface.LoadingCoroutine();

        if (currentEnumerator != null)
            yield return Interface.Behaviour.StartCoroutine(currentEnumerator);
        currentEnumerator = null;

        //Prepare
        onFinish();
    }
}
