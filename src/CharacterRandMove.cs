/*
 * Wanders an object on the horizontal plane by picking a random heading at random intervals and
 * easing its rotation toward that heading.
 */
using UnityEngine;

public class CharacterRandMove : MonoBehaviour 
{
    public Vector2 vDuration;
    public float speed;
    /// <summary>
    /// Starts at 0, so the first Update already picks a heading and an interval.
    /// </summary>
    float time;

    Quaternion targetRotation;
    Vector3 view = Vector3.forward;
    void Update()
    {
        time -= Time.deltaTime;
        if(time <=0)
        {
            // Each new interval comes from Util.Rand between vDuration.x and vDuration.y.
            time = Util.Rand( vDuration.x , vDuration.y );
            Rotate();
            
        }

        // Movement follows the new heading at once, while the visible rotation catches up over
        // several frames.
        transform.position += view * speed * Time.deltaTime;

        // A fixed factor of 0.1 per frame, so the turn speed depends on frame rate.
        transform.rotation = Quaternion.Lerp( transform.rotation , targetRotation , 0.1f);
    }

    void Rotate()
    {
        targetRotation = Quaternion.Euler( 0 , Util.Rand( 0 , 360 ) , 0);

        view = targetRotation * Vector3.forward;
    }

}
