/*
 * Holds a bundle ID component and a serializable reference that loads its asset through the
 * additional asset whose GUID matches its own.
 */
using System;
using UnityEngine;

[Serializable]
public class RalroRoBundleMonoObject : MonoBehaviour {
    public int BundleID;
}

[Serializable]
public class RalroRoBundleMonoObjectRef {
    public string GUID;
    public T LoadAsset<T>() where T : UnityEngine.Object{
        return AssetBundles.Instance.AdditionalAssets.Find(t=>t.GUID==GUID).LoadAsset<T>();
    }
}
