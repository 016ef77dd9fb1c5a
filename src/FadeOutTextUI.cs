using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FadeOutTextUI : MonoBehaviour {

	Text image;

	public float speed;

	/// <summary>
	/// While a fade runs, new messages are ignored and the first text stays until it fades out.
	/// </summary>
	public void NotifyMsg(string str) {
		gameObject.SetActive (true);

		if (!isIng) {
			image.text = str;
			StartCoroutine (StartFade ());
		}

		isIng = true;
	}

	void Awake () {
		image = GetComponent<Text>();
	}

	/// <summary>
	/// Resets alpha so the next message starts fully visible.
	/// </summary>
	void OnDisable(){
		isIng = false;
		Color color = image.color;
		color.a = 1f;
		image.color = color;
	}

	bool isIng = false;

	IEnumerator StartFade() {
		Color color = image.color;

		while (true) {
			// With speed 2, alpha drops from 1 to 0 in about half a second.
			color.a -= speed * Time.deltaTime;
			image.color = color;

			if (color.a <= 0f) {
				gameObject.SetActive (false);
				break;
			}

			yield return null;
		}
	}
}
