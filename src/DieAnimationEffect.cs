/*
 * On each enable, resets the sprite's alpha and picks a random sideways drift between min and max.
 * After that, every frame moves the object up at speed and fades it by alphaSpd per second.
 */
using UnityEngine;

public class DieAnimationEffect : MonoBehaviour 
{
    public SpriteRenderer sprite;
    Vector3 move;
    public float speed;
    public float alphaSpd;
    public float min, max;
    public float alpha;

    void OnEnable()
    {
        Color c = sprite.color;
        c.a = alpha;
        sprite.color = c;
        move = Vector3.up;
        // The x drift is scaled by speed along with the upward unit, so the path slants by this
        // ratio.
        move.x = Random.Range(min, max);
    }

    void Update() 
    {
        transform.position += move * speed * Time.deltaTime;
        Color c = sprite.color;
        c.a -= alphaSpd * Time.deltaTime;
        sprite.color = c;
    }
}
