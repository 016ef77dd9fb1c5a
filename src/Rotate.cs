using UnityEngine;

public class Rotate : MonoBehaviour {

	/// <summary>
	/// Held as a field so the Y angle keeps building up from its start value instead of being read
	/// back from the transform each frame.
	/// </summary>
	private Vector3 angle;

	// Use this for initialization
	void Start () {
		angle = transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime gives 100 degrees per second at any frame rate; at 50 fps that is 2
		// degrees per frame.
		angle.y += Time.deltaTime * 100.0f;
		transform.eulerAngles = angle;
	}
}
