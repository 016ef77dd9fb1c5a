using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dropped item (effect 4): shows the item's sprite where it dropped; the prefab's
/// MoveAnimation floats it up.
/// </summary>
public class ItemDropAniUI : MonoBehaviour
{
    Image image;

    void Awake()
    {
        image = GetComponentInChildren<Image>();
    }

    public void Init(Sprite s, Vector3 position)
    {
        image.sprite = s;
        transform.position = position;
    }
}
