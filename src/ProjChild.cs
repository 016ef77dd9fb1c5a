/*
 * Moves a child object along its own up axis at a set speed and deactivates it once it has covered
 * the given range; Init places it and sets both values.
 */
using UnityEngine;

public class ProjChild : MonoBehaviour
{
    private float speed;
    private float range;

    public void Init(float _speed, float _range, Vector3 v)
    {
        transform.position = v;
        speed = _speed;
        range = _range;
    }

    private void Update()
    {
        // For example, with speed 4 and range 8 the object deactivates after 2 seconds.
        range -= speed * Time.deltaTime;
        transform.position += transform.up * speed * Time.deltaTime;
        if (range <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
