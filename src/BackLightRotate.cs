/*
 * Spins the attached Image about the negative z axis at 60 degrees per second, independent of
 * frame rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackLightRotate : MonoBehaviour {
    Image backLight;
	void Awake () {
        backLight = GetComponent<Image>();
	}
	
	void Update () {
        backLight.transform.Rotate( Vector3.back * 60*Time.deltaTime );
	}
}
