using System;
using UnityEngine;

/// <summary>
/// Collect effect: flies from position to the reward's counter (UImgr.goldDest), then hides itself
/// and calls func.
/// </summary>
public class MyCollectingEffectController : MonoBehaviour
{
    public float speed = 5f;
    Vector3 dest;
    Action func;

    public void Init(Vector3 position, Action _func, RewardType type)
    {
        transform.position = position;
        func = _func;
        dest = SingletonMonoBehaviour<UImgr>.Instance.goldDest;
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, dest, speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, dest) <= 0.1f)
        {
            gameObject.SetActive(false);
            if (func != null)
            {
                func();
            }
        }
    }
}
