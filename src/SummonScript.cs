/*
 * Data record with a time, gold held as a string, an integer multi and a list of abilities.
 */
using System.Collections.Generic;
using UnityEngine;

// 소환
public class SummonScript
{
    [EditorGUI(enable = false)]
    public int index;
    public float time;
    public string gold;
    public int multi;
    [EditorGUIAttributeWindow]
    public List<AbilityScript> list = new List<AbilityScript>();
}
