/*
 * Caches the first SpriteRenderer on the object or its children, then sets or returns its sprite.
 */
using UnityEngine;

public class ProjSprite : MonoBehaviour
{
    SpriteRenderer sr;

    void Awake()
    {
        sr = GetComponentInChildren<SpriteRenderer>();
    }

    public void Set(Sprite sprite)
    {
        sr.sprite = sprite;
    }

    public Sprite GetSprite()
    {
        return sr.sprite;
    }
}
