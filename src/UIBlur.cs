/*
 * Shows a blurred still of the current camera view behind a UI group and fades it in and out.
 * Render waits for the end of the frame and takes a screen-sized snapshot with the camera. It then
 * runs two blur rounds through blurMaterial, fades BackGround in over 0.3 seconds, and frees the
 * snapshot. FadeOut reverses the fade, frees the blurred texture and disables the component. The
 * two render textures are owned here and released when they are replaced.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIBlur : MonoBehaviour
{
    public CanvasGroup BackGround;
    public RawImage BackgroundTexture, BackgroundOriginalTexture;
    public RenderTexture renderTextureOriginal, renderTexture;
    public Camera Camera;

    /// <summary>
    /// Counts blur rounds since the last snapshot; each round widens the blur offset by this
    /// amount.
    /// </summary>
    int IterationOffset;
    public Material blurMaterial;

    [Range(0.0f, 10.0f)]
    public float blurSize = 3.0f;

    bool needToRender = false;

    public void Render()
    {
        // A fade-out still running from the last close ends here, so it can't hide the new blur.
        StopAllCoroutines();
        StartCoroutine(Endofframe());
    }

    // Really dumb way to get it to work... need to do things at the end of frame so stuff works the first time...
    public IEnumerator Endofframe()
    {
        yield return new WaitForEndOfFrame();
        InternalRenderBlur();
        
        // Two rounds run: the first at blurSize and the second at blurSize + 1, so with blurSize 3
        // the offsets are 3 then 4.
        ApplyBlur();
        ApplyBlur();
        BackgroundTexture.gameObject.SetActive(true);
        StartCoroutine(FadeInCoroutine());
    }

    void InternalRenderBlur()
    {
        IterationOffset = 0;
        int width = Screen.width, height = Screen.height;

        BackgroundOriginalTexture.gameObject.SetActive(false); // otherwise we're trying to draw this while still using it's for a image
        // The blur group is hidden too, so it is not in the snapshot the camera takes below.
        BackGround.gameObject.SetActive(false);
        // A snapshot and blur left by a render whose fade-in or fade-out did not finish are
        // released, so the blur starts from pass 0 on the new snapshot.
        if (renderTextureOriginal)
            renderTextureOriginal.Release();
        if (renderTexture)
        {
            renderTexture.Release();
            renderTexture = null;
        }
        renderTextureOriginal = new RenderTexture(width, height, 24);
        renderTextureOriginal.Create();
        renderTextureOriginal.filterMode = FilterMode.Bilinear;

        // The camera's own target is saved and put back, so it goes on drawing where it did before
        // this one-off render.
        RenderTexture backup = Camera.targetTexture;
        Camera.targetTexture = renderTextureOriginal;
        Camera.Render();

        Camera.targetTexture = backup;

        BackgroundOriginalTexture.texture = renderTextureOriginal;
        BackgroundOriginalTexture.gameObject.SetActive(true);
    }
    void ApplyBlur()
    {
        float size = IterationOffset * 1.0f;
        blurMaterial.SetVector("_Parameter", new Vector4(blurSize, -blurSize, 0.0f, 0.0f));
        int width = Screen.width, height = Screen.height;
        // Pass 0 runs only on the first round after a snapshot, seeding renderTexture from
        // renderTextureOriginal; later rounds start from the previous round's result.
        if (renderTexture == null)
        {
            renderTexture = new RenderTexture(width, height, 24);

            renderTexture.Create();
            renderTexture.filterMode = FilterMode.Bilinear;
            Graphics.Blit(renderTextureOriginal, renderTexture, blurMaterial, 0);
        }

        blurMaterial.SetVector("_Parameter", new Vector4(blurSize + size, -blurSize - size, 0.0f, 0.0f));
        RenderTexture renderTexture2 = new RenderTexture(width, height, 24);
        renderTexture2.Create();
        renderTexture2.filterMode = FilterMode.Bilinear;
        Graphics.Blit(renderTexture, renderTexture2, blurMaterial, 1);
        // Each pass writes to a new texture and its input is released right after, so only one
        // blurred texture stays alive between rounds.
        renderTexture.Release();
        renderTexture = renderTexture2;

        renderTexture2 = new RenderTexture(width, height, 24);
        renderTexture2.Create();
        renderTexture2.filterMode = FilterMode.Bilinear;
        Graphics.Blit(renderTexture, renderTexture2, blurMaterial, 2);
        renderTexture.Release();

        renderTexture = renderTexture2;

        BackgroundTexture.texture = renderTexture;
        IterationOffset++;
    }

    IEnumerator FadeInCoroutine()
    {
        BackGround.gameObject.SetActive(true);
        float t = 0;
        while (t < 1f)
        {
            // Time.unscaledDeltaTime keeps the fade running when Time.timeScale is 0. At 60 fps, t
            // grows about 0.056 per frame and reaches 1 in roughly 18 frames.
            t += Time.unscaledDeltaTime / 0.3f;
            BackGround.alpha = t;
            yield return null;
        }
        // t usually overshoots 1 on the last step, so alpha is pinned to exactly 1.
        BackGround.alpha = 1f;
        BackgroundOriginalTexture.gameObject.SetActive(false);
        if (renderTextureOriginal)
        {
            renderTextureOriginal.Release();
            renderTextureOriginal = null;
        }
    }
    /// <summary>
    /// Returns the Coroutine so a caller can yield on it and continue once the blur is hidden and
    /// freed.
    /// </summary>
    public Coroutine FadeOut(float duration = 0.5f)
    {
        return StartCoroutine(FadeOutCoroutine(duration));
    }

    IEnumerator FadeOutCoroutine(float duration)
    {
        float t = 1f;
        while (t > 0f)
        {
            t -= Time.unscaledDeltaTime / duration;
            BackGround.alpha = t;
            yield return null;
        }
        BackGround.alpha = 0f;
        BackGround.gameObject.SetActive(false);
        BackgroundTexture.gameObject.SetActive(false);
        renderTexture.Release();
        renderTexture = null;
        enabled = false;
    }
}
