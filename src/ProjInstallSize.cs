/*
 * Resizes whichever 2D colliders the object has: size.x becomes a circle's radius and the full
 * size becomes a box's size; a missing collider is skipped.
 */
using UnityEngine;

public class ProjInstallSize : MonoBehaviour
{
    CircleCollider2D cir;
    BoxCollider2D box;

	void Awake ()
    {
        cir = GetComponent<CircleCollider2D>();
        box = GetComponent<BoxCollider2D>();
    }

    public void SetSize(Vector2 size)
    {
        if (null != cir)
            cir.radius = size.x;

        if (null != box)
            box.size = size;
    }
}
