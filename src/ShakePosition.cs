using UnityEngine;

/// <summary>
/// On the main camera: shakes its local position by up to power units for the given seconds, then
/// puts it back. A new shake while one runs only extends it.
/// </summary>
public class ShakePosition : MonoBehaviour
{
    public float power = 0.1f;
    float time;
    Vector3 origin;

    public void Shake()
    {
        Shake(0.2f);
    }

    public void Shake(float seconds)
    {
        if (time <= 0f)
        {
            origin = transform.localPosition;
        }
        time = Mathf.Max(time, seconds);
    }

    void Update()
    {
        if (time <= 0f)
        {
            return;
        }
        time -= Time.deltaTime;
        if (time <= 0f)
        {
            transform.localPosition = origin;
            return;
        }
        transform.localPosition = origin + new Vector3(Random.Range(-power, power), Random.Range(-power, power), 0f);
    }
}
