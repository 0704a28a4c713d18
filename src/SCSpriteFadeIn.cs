using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fades sprites in by their color's alpha.
/// </summary>
public class SCSpriteFadeIn
{
    public static void setSpriteRenderAlpha(SpriteRenderer sp, float alpha)
    {
        Color c = sp.color;
        c.a = alpha;
        sp.color = c;
    }

    /// <summary>
    /// Takes the sprites' alpha from one value to another over the seconds given, then does the
    /// action.
    /// </summary>
    public static IEnumerator _fadeIn(SpriteRenderer[] sps, float from, float to, float seconds, Action doing)
    {
        for (float time = 0; time < seconds; time += Time.deltaTime)
        {
            foreach (SpriteRenderer sp in sps)
            {
                setSpriteRenderAlpha(sp, Mathf.Lerp(from, to, time / seconds));
            }
            yield return null;
        }
        foreach (SpriteRenderer sp in sps)
        {
            setSpriteRenderAlpha(sp, to);
        }
        if (doing != null)
        {
            doing();
        }
    }

    /// <summary>
    /// Fades the sprites in from transparent over the seconds given, on the script's coroutines.
    /// </summary>
    public static void FadeIn(MonoBehaviour mono, SpriteRenderer[] sps, float seconds, Action doing)
    {
        mono.StartCoroutine(_fadeIn(sps, 0, 1, seconds, doing));
    }
}
