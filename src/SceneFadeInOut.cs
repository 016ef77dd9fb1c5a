using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen image that fades to opaque (FadeOut) or to clear (FadeIn) over delay seconds, then
/// calls func; a delay of 0 switches at once. The image is disabled while clear.
/// </summary>
public class SceneFadeInOut : MonoBehaviour {

	public Image image = null;

	public void FadeOut(Action func, float delay){
		StartCoroutine (Fade (1f, func, delay));
	}

	public void FadeIn(Action func, float delay){
		StartCoroutine (Fade (0f, func, delay));
	}

	IEnumerator Fade(float dest, Action func, float delay){
		image.enabled = true;
		float alpha = image.color.a;
		while (alpha != dest) {
			alpha = delay > 0 ? Mathf.MoveTowards (alpha, dest, Time.deltaTime / delay) : dest;
			image.color = Util.ChangeAlpha (image.color, alpha);
			if (alpha != dest)
				yield return null;
		}
		image.enabled = dest > 0;

		if (func != null)
			func ();
	}
}
