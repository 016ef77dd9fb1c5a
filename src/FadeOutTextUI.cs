/*
 * Shows a message and fades its alpha to zero, then hides itself. Disabling the object resets
 * alpha to 1 and clears isFading, so the next message starts fully opaque.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FadeOutTextUI : MonoBehaviour {

	Text text;

	public float speed;

	public void NotifyMsg(string str) {
		gameObject.SetActive (true);

		// While a fade is running, later messages are ignored and do not replace the text.
		if (!isFading) {
			text.text = str;
			StartCoroutine (StartFade ());
		}

		isFading = true;
	}

	void Awake () {
		text = GetComponent<Text>();
	}

	void OnDisable(){
		isFading = false;
		Color color = text.color;
		color.a = 1f;
		text.color = color;
	}

	bool isFading = false;

	IEnumerator StartFade() {
		Color color = text.color;

		while (true) {
			// Alpha drops by speed per second. With speed 0.5, a fade from 1 down to 0 takes two
			// seconds.
			color.a -= speed * Time.deltaTime;
			text.color = color;

			if (color.a <= 0f) {
				gameObject.SetActive (false);
				break;
			}

			yield return null;
		}
	}
}
