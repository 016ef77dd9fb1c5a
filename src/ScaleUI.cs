/*
 * On enable, scales from initScale toward maxScale at speed units per second on each axis,
 * clamping at maxScale. When disable is set, the object is deactivated time seconds after it
 * arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScaleUI : MonoBehaviour 
{
    public Vector3 speed;
    public Vector3 maxScale;
    public Vector3 initScale;
    public bool disable;
    public float time = 1f;

    void OnEnable()
    {
        transform.localScale = initScale;
        StartCoroutine( Scale() );
    }

    void Disable()
    {
        gameObject.SetActive( false );
    }

    IEnumerator Scale()
    {
        while(true)
        {
            var s = transform.localScale;
            s.x += speed.x * Time.deltaTime;
            // The sign of each speed component picks the clamp direction, so the axis stops at
            // maxScale whether it grows or shrinks; for example, x from 1 with speed -2 toward 0.5
            // stops at 0.5 after 0.25 s.
            if (speed.x > 0)
            {
                if(s.x > maxScale.x)
                    s.x = maxScale.x;
            }
            else
            {
                if(s.x < maxScale.x)
                    s.x = maxScale.x;
            }
        

            s.y += speed.y * Time.deltaTime;
            if (speed.y > 0)
            {
                if(s.y > maxScale.y)
                    s.y = maxScale.y;   
            }
            else
            {
                if(s.y < maxScale.y)
                    s.y = maxScale.y;
            }


            s.z += speed.z * Time.deltaTime;
           
            if (speed.z > 0)
            {
                if(s.z > maxScale.z)
                    s.z = maxScale.z;
            }
            else
            {
                if(s.z < maxScale.z)
                    s.z = maxScale.z;
            }

            transform.localScale = s;
            
            

            // The exact comparison works because clamping sets each axis to maxScale itself, so
            // the loop ends once every axis has hit its limit.
            if (transform.localScale == maxScale) break;
            
            yield return null;
        }

        // Invoke delays deactivation by time seconds after the target scale is reached.
        if (disable) Invoke("Disable", time);
    }
}
