/*
 * Plain data record for a buff entry: index, name, ex text, image name, basic and current values,
 * type and time.
 */
using UnityEngine;

public class AdBuffScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string name;
    public string ex;
    public string image;
    public float basicValue;
    public float value;
    public AdBuffType type;
    public float time;
}
