/*
 * Moves the object every frame by dest times speed per second, in its own local axes. It snaps
 * back to its starting local position whenever it is disabled.
 */
using UnityEngine;

public class MoveAnimation : MonoBehaviour
{
    public Vector3 dest;
    public float speed;

    Vector3 origin;
    void Awake()
    {
        origin = transform.localPosition;
    }
    void OnDisable()
    {
        transform.localPosition = origin;
    }
    void Update()
    {
        Vector3 move = dest * speed * Time.deltaTime;
        transform.Translate(move);
    }
}
