using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the AudioSource on this object in and out; a fade does not start while another runs.
/// </summary>
public class SoundController : MonoBehaviour {
    protected AudioSource source;
    protected bool isFading;

    const float fadeTime = 0.5f;

    void Awake() {
        source = GetComponent<AudioSource>();
    }

    protected IEnumerator FadeIn() {
        return Fade(0, 1);
    }

    protected IEnumerator FadeOut() {
        return Fade(source.volume, 0);
    }

    IEnumerator Fade(float from, float to) {
        if (isFading) {
            yield break;
        }
        isFading = true;
        if (to > from) {
            source.Play();
        }

        for (float t = 0; t < fadeTime; t += Time.deltaTime) {
            source.volume = from + (to - from) * t / fadeTime;
            yield return null;
        }

        source.volume = to;
        isFading = false;
    }
}
