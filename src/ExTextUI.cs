/*
 * Shows a message for maxtime seconds and then deactivates itself. Each call to Set restarts the
 * countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExTextUI : MonoBehaviour {

	public Text str;

	float time = 1;
	float maxtime = 1;
	bool noDisable = false;

	public void Set(string s, Color color){
		str.text = s;
		str.color = color;
		time = maxtime;
	}

	public void Set(string s){
		str.text = s;
		time = maxtime;
	}

	void Update(){
		// Update only runs while the object is active, so a caller must reactivate it to show
		// another message.
		time -= Time.deltaTime;
		if (time <= 0 && !noDisable) {
			Disable ();
		}
	}

	void Disable(){
		gameObject.SetActive (false);
	}
}
