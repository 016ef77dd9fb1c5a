/*
 * Moves the object by move * speed each second. If time is positive at Awake, the object hides
 * itself when time runs out, or with repeatUpDown it reverses direction every time seconds.
 */
using UnityEngine;

public class MoveAnimationUI : MonoBehaviour {

	public float speed;
	public Vector3 move;

	public float time;
	float revertTime;
	bool isTimer;
	Vector3 origin;

	public bool timerDisable = false;
	public bool repeatUpDown = false;

	void Awake(){
		isTimer = time > 0;
		revertTime = time;

		origin = transform.localPosition;
	}

	void Update () {

		transform.Translate (move * speed * Time.deltaTime);

		if (isTimer) {
			time -= Time.deltaTime;
			// If neither flag is set, time keeps falling and the movement never stops.
			if (time <= 0) {
				if (timerDisable) {
					gameObject.SetActive (false);
				} else if(repeatUpDown == true){
					time = revertTime;
					speed *= -1;
				}
			}
		}
	}

	void OnDisable(){
		// Restores the timer and the start position, so each enable replays the motion from the
		// beginning.
		time = revertTime;
		transform.localPosition = origin;
	}
}
