/*
 * Data record describing a visual effect: prefab name, life, placement flags, color and size, plus
 * an integer link to another entry.
 */
using System.Security.Cryptography;
using UnityEngine;

public class EffectScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string name;
    [EditorGUI(name = "프리팹")]
    public string prefab;
    public float life;
    public Vector3 position;
    public bool isAttach;
    public bool isOwnerRot;
    public Color color;
    public float size;
    public bool isScriptPosition;
    public int link;

    /// <summary>
    /// Starts both strings empty instead of null, color white instead of transparent black, and
    /// link at Define.INVALID_INDEX rather than 0.
    /// </summary>
    public EffectScript()
    {
        name = string.Empty;
        prefab = string.Empty;
        color = Color.white;
        link = Define.INVALID_INDEX;
    }
}
