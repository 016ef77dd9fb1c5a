/*
 * Data record linking an image name to a buff by its integer index.
 */
using System.Diagnostics.Contracts;
using UnityEngine;

// 포션
public class PotionScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string image;
    public int buff;
}
