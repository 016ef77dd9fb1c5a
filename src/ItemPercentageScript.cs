/*
 * Data record holding an index and a single integer value.
 */
using UnityEngine;

public class ItemPercentageScript
{
    [EditorGUI(enable = false)]
    public int index;
    public int value;
}
