/*
 * On each enable, snaps the object to zero scale and then tweens it to full size over 0.25 seconds
 * with an OutCubic ease.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class PopupScaleUI : MonoBehaviour {

	void Reset(){
		transform.DOScale (new Vector3 (0, 0, 0), 0);
	}

	IEnumerator Show(){
		transform.DOScale (new Vector3 (1, 1, 1), 0.25f).SetEase (Ease.OutCubic);
		yield return new WaitForSeconds(0.25f);
	}

	void OnEnable(){
		Reset ();
		StartCoroutine (Show ());
	}
}
