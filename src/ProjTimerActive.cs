/*
 * Keeps the circle collider off for a delay each time the object is enabled, then switches it on.
 * The delay is drawn once in Awake from the timer range and reused on every enable.
 */
using UnityEngine;

public class ProjTimerActive : MonoBehaviour
{
    CircleCollider2D cir;
    public Vector2 timer;
    float time;

    void Awake()
    {
        cir = GetComponent<CircleCollider2D>();
        time = Util.Rand(timer.x, timer.y);
    }

    void OnEnable()
    {
        cir.enabled = false;
        Invoke("Active", time);
    }

    void Active()
    { 
        cir.enabled = true;
    }

    void OnDisable()
    {
        // Cancels any pending Active call, so the collider cannot switch back on after the object
        // is disabled.
        CancelInvoke();
        cir.enabled = false;
    }
}
