using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dropped item (effect 4): shows the item's sprite where it dropped and floats up.
/// </summary>
public class ItemDropAniUI : MonoBehaviour
{
    public float speed = 1f;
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

    void Update()
    {
        transform.position += Vector3.up * speed * Time.deltaTime;
    }
}
