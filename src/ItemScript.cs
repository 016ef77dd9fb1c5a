/*
 * Data record for an item: image name, max count and a list of abilities.
 */
using System.Collections.Generic;
using UnityEngine;

// 아이템
public class ItemScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string image;
    public int max;
    [EditorGUIAttributeWindow]
    public List<AbilityScript> list = new List<AbilityScript>();
}
