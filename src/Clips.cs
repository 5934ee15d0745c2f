/*
 * Wraps serialized bundle object references and turns them into AudioClips on demand, with the
 * indexer as the single load path used by random picking and the array conversion.
 */
using UnityEngine;
using System;

[Serializable]
public class Clips
{
    [NonSerialized] public string[] _paths;
    public RalroRoBundleObject[] bundleObjects;

    public AudioClip GetRandom()
    {
        // Integer Range excludes the upper bound, so with three entries it yields 0, 1 or 2; with
        // none it yields 0 and the indexer returns a fresh clip.
        return this[UnityEngine.Random.Range(0, bundleObjects.Length)];
    }

    public void Preload() {
        for (var i = 0; i < Length; i++)
        {
            bundleObjects[i].LoadAsset<AudioClip>();
        }
    }

    public AudioClip this[int index]
    {
        get
        {
            if (bundleObjects!=null && bundleObjects.Length > index)
                return bundleObjects[index].LoadAsset<AudioClip>() ?? new AudioClip();
            return new AudioClip();
        }
    }

    public int Length
    {
        get { return bundleObjects.Length; }
    }

    public void Swap(int from, int to)
    {
        ArrayExtension.Swap(bundleObjects, from, to);
    }

    public static implicit operator AudioClip[](Clips clips)
    {
        if (clips == null || clips.bundleObjects == null)
            return null;
        var result = new AudioClip[clips.Length];
        for (var i = 0; i < result.Length; i++)
            result[i] = clips[i];
        return result;
    }
}
