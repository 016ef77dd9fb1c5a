/*
 * Bobs the object after an initial delay: it moves at speed units per second and reverses each
 * time it has travelled max units. The object therefore swings between its start position and max
 * above it; with max 10 and speed 5, each leg takes 2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoopUpDown : MonoBehaviour 
{
    float curr;
    public float max;
    public float speed;
    public float delay;
    int direction = 1;

    void Awake() 
    {
        curr = max;
    }

    void StartUpDown()
    {
        if (gameObject.activeSelf)
            StartCoroutine( "UpDown" );
        
    }

    void OnEnable()
    {
        // StartUpDown starts the coroutine only if the object is still active when the delay has
        // elapsed.
        Invoke("StartUpDown", delay);
    }

    void OnDisable()
    {
        // The coroutine is started by name, so it has to be stopped by the same name.
        StopCoroutine( "UpDown" );
    }

    IEnumerator UpDown()
    {
        while (true)
        {
            curr -= speed * Time.deltaTime;
            if (curr <= 0)
            {
                curr = max;
                direction *= -1;
            }

            transform.localPosition += Vector3.up * direction * speed * Time.deltaTime;

            yield return null;
        }
    }
}
