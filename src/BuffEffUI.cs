/*
 * Shows a given sprite on the assigned SpriteRenderer.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuffEffUI : MonoBehaviour {

	public SpriteRenderer image;

	public void Init(Sprite s){
		image.sprite = s;
	}
}
