/*
 * Each time the object is enabled, activates the effects one by one in array order. It waits a
 * random 0 to 0.3 seconds before each and, if isRandPos, places it at a random local XY point
 * within radius; the run ends after the last one. Disabling deactivates them all, so the next
 * enable replays the sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectArrActive : MonoBehaviour
{
    public GameObject[] effects;
    public bool isRandPos;
    public float radius;

    void Init()
    {
        StartCoroutine("Active");
    }

    IEnumerator Active()
    {
        int index = 0;
        while (true)
        {
            if (index >= effects.Length)
            {
                break;
            }

            var wait = Util.Rand(0f, 0.3f);
            yield return new WaitForSeconds(wait);
            var effect = effects[index];

            if (isRandPos)
            {
                var pos = Random.insideUnitSphere * radius;
                pos.z = 0;
                effect.transform.localPosition = pos;
            }

            effect.SetActive(true);
            index++;
        }
    }

    void OnEnable()
    {
        StopAllCoroutines();
        Init();
    }

    private void OnDisable()
    {
        System.Array.ForEach(effects, e =>
        {
            e.SetActive(false);
        });
    }
}
