/*
 * On enable, cycles endlessly through the effects array, activating each object at a random world
 * position inside the min to max box, with a random pause between them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrRandPosTimeEffect : MonoBehaviour
{
    public GameObject[] effects;

    public Vector3 min;
    public Vector3 max;

    void Init()
    {
        StartCoroutine(Active());
    }

    IEnumerator Active()
    {
        // Loops over the array forever; objects already active stay active and are only moved
        // again on the next pass.
        while (true)
        {
            for (int i = 0; i < effects.Length; i++)
            {
                var effect = effects[i];
                effect.gameObject.SetActive(true);

                var position = Vector3.zero;
                position.x = Util.Rand(min.x, max.x);
                position.y = Util.Rand(min.y, max.y);
                position.z = Util.Rand(min.z, max.z);
                effect.transform.position = position;
                var wait = Util.Rand(0f, 0.3f);
                yield return new WaitForSeconds(wait);
            }
        }
    }

    void OnEnable()
    {
        Init();
    }
}
