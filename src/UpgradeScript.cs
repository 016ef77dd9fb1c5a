/*
 * Data record for an upgrade entry: image, name, ex text, value, max, gold held as a string,
 * integer multi and a list of abilities.
 */
using System.Collections.Generic;
using UnityEngine;

// 강화
public class UpgradeScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string image;
    public string name;
    public string ex;
    public float value;
    public int max;
    public string gold;
    public int multi;
    /// <summary>
    /// Starts as an empty list, so new entries can be added without a null check.
    /// </summary>
    [EditorGUIAttributeWindow]
    public List<AbilityScript> list = new List<AbilityScript>();
}
