using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Damage text (effect 0): shows the text in its colour, larger for a critical, and floats up until
/// the effect's life ends.
/// </summary>
public class DamageTextUI : MonoBehaviour
{
    public float speed = 1f;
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

    void Update()
    {
        transform.position += Vector3.up * speed * Time.deltaTime;
    }
}
