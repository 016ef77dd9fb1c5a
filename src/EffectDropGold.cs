/*
 * Flies a drop toward the UI gold destination, hides itself once within 1 unit, then calls the
 * callback given to Init, which must not be null.
 */
using UnityEngine;

public class EffectDropGold : MonoBehaviour
{
    public float speed;
    Vector3 dest;
    RewardType type;

    System.Action func;

    public void Init(Vector3 position, RewardType _type, System.Action _func)
    {
        type = _type;
        func = _func;
        transform.position = position;
        switch (type)
        {
            case RewardType.GOLD:
                dest = SingletonMonoBehaviour<UImgr>.Instance.goldDest;
                break;
        }
    }

    void Update()
    {
        // Moving a speed-times-deltaTime fraction of the remaining distance each frame slows the
        // drop near the target; speed 6 at 60 fps covers 10% per frame.
        transform.position = Vector3.Lerp(transform.position, dest, speed * Time.deltaTime);

        var dist = Vector3.Distance(transform.position, dest);
        if (dist <= 1f)
        {
            switch (type)
            {
                case RewardType.GOLD:
                    break;
            }
            gameObject.SetActive(false);

            func();
        }
    }
}
