/*
 * Fades a CanvasGroup from fully opaque to transparent at speed alpha units per second and then
 * deactivates the object; with speed 1, the fade takes about one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CanvesGroupAlpha : MonoBehaviour 
{
    CanvasGroup canvasGroup;
    bool isFading;    

    public float speed = 1f;

    void Awake() 
    {
        canvasGroup = GetComponent<CanvasGroup>();
    }

    public void Active()
    {
        // Calls made while a fade is running are ignored; OnDisable clears the flag so the fade
        // can run again after the object is re-enabled.
        if (isFading) return;
        isFading = true;
        StartCoroutine( FadeOut() );
    }

    void OnDisable()
    {
        isFading = false;
    }

    IEnumerator FadeOut()
    {
        canvasGroup.alpha = 1;
        while(true)
        {
            canvasGroup.alpha -= speed * Time.deltaTime;
            if (canvasGroup.alpha <= 0.0f) break;
            yield return null;
        }
        gameObject.SetActive(false);
    }
}
