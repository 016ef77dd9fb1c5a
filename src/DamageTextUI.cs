using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Damage text (effect 0): shows the text in its colour, larger for a critical; the prefab's
/// MoveAnimation floats it up until the effect's life ends.
/// </summary>
public class DamageTextUI : MonoBehaviour
{
    Text text;

    void Awake()
    {
        text = GetComponentInChildren<Text>();
    }

    public void Set(string str, Color color, bool cri)
    {
        text.text = str;
        text.color = color;
        transform.localScale = cri ? Vector3.one * 1.5f : Vector3.one;
    }
}
