using System.Collections;
using UnityEngine;

/// <summary>
/// One sound of the AudioManager on its own AudioSource: its clip, whether it is music, and a stop
/// that can fade the volume out first.
/// </summary>
public class AudioSourceComp : MonoBehaviour
{
    public AudioSource Source;
    public bool Music;

    private Coroutine fading;

    private void Awake()
    {
        Source = GetComponent<AudioSource>();
        if (Source == null)
            Source = gameObject.AddComponent<AudioSource>();
        Source.playOnAwake = false;
    }

    /// <summary>
    /// Plays the clip from the start at full volume, ending a fade still running.
    /// </summary>
    public void Play()
    {
        CancelFade();
        Source.Play();
    }

    public void InternalStop()
    {
        CancelFade();
        Source.Stop();
    }

    /// <summary>
    /// Lowers the volume to nothing over fadeDuration seconds of real time, so a pause does not hold
    /// it, then stops.
    /// </summary>
    public void InternalStop(float fadeDuration)
    {
        if (fadeDuration <= 0f || !Source.isPlaying)
        {
            InternalStop();
            return;
        }
        CancelFade();
        fading = StartCoroutine(FadeOut(fadeDuration));
    }

    private IEnumerator FadeOut(float fadeDuration)
    {
        for (float t = 0f; t < fadeDuration; t += Time.unscaledDeltaTime)
        {
            Source.volume = 1f - t / fadeDuration;
            yield return null;
        }
        fading = null;
        InternalStop();
    }

    private void CancelFade()
    {
        if (fading != null)
        {
            StopCoroutine(fading);
            fading = null;
        }
        Source.volume = 1f;
    }
}
