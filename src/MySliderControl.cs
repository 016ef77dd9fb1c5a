/*
 * Shows a value from 0 to 1 on the slider, and also as a whole percent when perText is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MySliderControl : MonoBehaviour {

	public Text perText = null;

	public Slider mySlider = null;

	void Awake(){
		mySlider.value = 0;

		if (perText != null) {
			perText.text = "0%";
		}
	}

	public void Set(float v){
		mySlider.value = v;

		if (perText != null) {
			float f = v * 100;
			// The percent is truncated: 0.456 gives 45.6 and shows "45%".
			int i = (int)f;
			perText.text = i.ToString () + "%";
		}
	}
}
