/*
 * When a collider tagged "Player" enters this object's 2D trigger, one coroutine starts for each
 * non-null object in the two lists, fading its alpha from 0 to 1 or from 1 to 0 over fadeDuration
 * seconds. Each coroutine sets alpha on whichever of CanvasGroup, SpriteRenderer and TextMeshPro
 * the object has. Every new entry starts fresh coroutines, which run alongside any that are still
 * going.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class FadeOnTrigger : MonoBehaviour
{
    [Tooltip("Objects to fade in")]
    public GameObject[] fadeInObjects;

    [Tooltip("Objects to fade out")]
    public GameObject[] fadeOutObjects;

    public float fadeDuration = 1f;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!other.CompareTag("Player"))
            return;

        // Start fade coroutines
        foreach (GameObject go in fadeInObjects)
        {
            if (go != null)
                StartCoroutine(FadeObject(go, 0f, 1f));
        }

        foreach (GameObject go in fadeOutObjects)
        {
            if (go != null)
                StartCoroutine(FadeObject(go, 1f, 0f));
        }
    }

    private IEnumerator FadeObject(GameObject go, float startAlpha, float endAlpha)
    {
        float elapsed = 0f;

        CanvasGroup cg = go.GetComponent<CanvasGroup>();
        SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
        TextMeshPro tmp = go.GetComponent<TextMeshPro>();

        // If fadeDuration is zero or negative, the loop is skipped and only the final alpha is
        // applied.
        while (elapsed < fadeDuration)
        {
            // t goes from 0 up to just under 1. For example, with fadeDuration 1 and elapsed 0.25,
            // a fade-in sets alpha to 0.25.
            float t = elapsed / fadeDuration;
            float alpha = Mathf.Lerp(startAlpha, endAlpha, t);

            if (cg != null)
                cg.alpha = alpha;

            if (sr != null)
            {
                // Color is a struct, so it is copied, changed and assigned back.
                Color c = sr.color;
                c.a = alpha;
                sr.color = c;
            }

            if (tmp != null)
            {
                Color c = tmp.color;
                c.a = alpha;
                tmp.color = c;
            }

            // elapsed grows only after the alpha is applied, so the first frame shows startAlpha
            // exactly.
            elapsed += Time.deltaTime;
            yield return null;
        }

        // Ensure final alpha is set
        if (cg != null)
        {
            cg.alpha = endAlpha;
            // Input and raycasts are enabled only when the group ends visible.
            cg.interactable = endAlpha > 0f;
            cg.blocksRaycasts = endAlpha > 0f;
        }

        if (sr != null)
        {
            Color c = sr.color;
            c.a = endAlpha;
            sr.color = c;
        }

        if (tmp != null)
        {
            Color c = tmp.color;
            c.a = endAlpha;
            tmp.color = c;
        }
    }
}
