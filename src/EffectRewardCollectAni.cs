/*
 * UI image that flies from a start position toward the gold destination, showing the reward sprite
 * for its type, and deactivates itself once within 0.1 units. Unlike EffectDropGold, it calls no
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectRewardCollectAni : MonoBehaviour
{
    public float speed;
    Vector3 dest;
    Image image;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    public void Init(Vector3 position, RewardType type)
    {
        transform.position = position;
        // Only GOLD sets a destination; other types keep the current dest.
        switch (type)
        {
            case RewardType.GOLD:
                dest = SingletonMonoBehaviour<UImgr>.Instance.goldDest;
                break;
        }

        if (null != image)
        {
            image.sprite = Util.GetRewardImage(type);
        }
    }

    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, dest, speed * Time.deltaTime);

        var dist = Vector3.Distance(transform.position, dest);
        if (dist <= 0.1f)
        {
            gameObject.SetActive(false);
        }
    }

}
