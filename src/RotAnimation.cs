using UnityEngine;

public class RotAnimation : MonoBehaviour {


    public Vector3 rot;
    public float speed;
    // Update is called once per frame
    void Update () {
        // Turns around the rot axis at speed degrees per second, independent of frame rate.
        transform.Rotate( rot , speed * Time.deltaTime );
	
	}
}
