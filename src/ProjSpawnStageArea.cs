/*
 * Activates its effect objects one after another at random points inside the x and y ranges,
 * waiting a random time from waitTime before each one. It starts from Awake when isAwake is set,
 * or from Init, which may also shake the main camera. With isRepeat the sequence loops without
 * end; otherwise it stops after the last effect. Disabling the object hides every effect.
 */
using System;
using System.Collections;
using UnityEngine;

public class ProjSpawnStageArea : MonoBehaviour
{
    public GameObject[] effects;
    public Vector2 xPosition;
    public Vector2 yPosition;
    public float shake;

    public bool isAwake;
    public bool isRepeat;
    public Vector2 waitTime;

    void Awake()
    {
        if (isAwake)
            StartCoroutine("Active");
    }

    public void Init()
    {
        if(shake > 0)
        {
            Camera.main.GetComponent<ShakePosition>().Shake();
        }

        StartCoroutine("Active");
    }

    IEnumerator Active()
    {
        int index = 0;
        while (true)
        {
            // Past the last effect, the sequence wraps to the first when isRepeat is set and ends
            // otherwise.
            if(index >= effects.Length)
            {
                if (isRepeat)
                    index = 0;
                else
                    break;
            }
            float wait = Util.Rand(waitTime.x, waitTime.y);
            yield return new WaitForSeconds(wait);
            
            GameObject obj = effects[index];

            // The point's x is drawn between xPosition.x and xPosition.y and its y between
            // yPosition.x and yPosition.y; ProjectileMgr copies these ranges from StageMgr.
            Vector2 p = new Vector2(Util.Rand(xPosition.x, xPosition.y), Util.Rand(yPosition.x, yPosition.y));

            obj.transform.position = p;
            obj.SetActive(true);

            ++index;
        }
    }

    void OnDisable()
    {
        Array.ForEach(effects, e => e.SetActive(false));
    }
}
