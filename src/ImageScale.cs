/*
 * Grows the object from zero scale each time it is enabled, until its x scale reaches scale.
 */
using UnityEngine;
using System.Collections;

public class ImageScale : MonoBehaviour {

	public float speed;
	public float scale;

	void OnEnable(){
		StartCoroutine (Scale ());
	}

	IEnumerator Scale(){
		while (true) {
			// The step is per frame, not per second: with speed 0.1 and scale 1 it takes about ten
			// frames.
			transform.localScale += Vector3.one * speed;

			if (transform.localScale.x >= scale) {
				break;
			}

			yield return null;
		}
	}

	void OnDisable(){
		transform.localScale = Vector3.zero;
	}
}
