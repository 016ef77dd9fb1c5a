/*
 * Slides a RectTransform from its starting anchored position toward zero with an eased Lerp. The
 * slide can start on enable or through StartMove, and the object can deactivate on arrival. Revert
 * slides it back, and disabling snaps it back to the start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RectMoveZero : MonoBehaviour 
{
    RectTransform rect;
    public float speed;
    Vector3 origin;
    public bool isDisable;
    public bool isEnableMove;
    void Awake() 
    {
        rect = GetComponent<RectTransform>();
        // The start position recorded here is what OnDisable and MoveRevert both return to.
        origin = rect.anchoredPosition;
    }

    void OnEnable()
    {
        if (isEnableMove)
            StartCoroutine("Move");
    }

    void OnDisable()
    {
        StopCoroutine("Move");
        rect.anchoredPosition = origin;
    }

    IEnumerator Move()
    {
        while(true)
        {
            // Each frame moves a speed·deltaTime fraction of the remaining distance, so the motion
            // slows near zero and the 0.1 threshold ends the approach.
            rect.anchoredPosition = Vector3.Lerp( rect.anchoredPosition,Vector3.zero, speed * Time.deltaTime );
            if (Vector3.Distance(Vector3.zero, rect.anchoredPosition) <= 0.1f) break;
            yield return null;
        }

        if (isDisable)
            gameObject.SetActive(false);
    }

    public void StartMove()
    {
        // Any running slide in either direction is stopped first, so the two coroutines never
        // fight over the position.
        StopAllCoroutines();
        StartCoroutine("Move");
    }

    public void Revert()
    {
        StopAllCoroutines();
        StartCoroutine( "MoveRevert" );
    }

    IEnumerator MoveRevert()
    {
        while(true)
        {
            rect.anchoredPosition = Vector3.Lerp( rect.anchoredPosition, origin, speed * Time.deltaTime );
            if (origin == (Vector3)rect.anchoredPosition) break;
            yield return null;
        }
    }
}
