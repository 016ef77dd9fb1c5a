/*
 * Data record for one buff: display data, duration, target, effect indexes, strength, tint and
 * one-shot flag, plus a constructor that builds a new buff from an existing one's values.
 */
using UnityEngine;

public class BuffScript {
    [EditorGUI(enable = false)]
    public int index;

    public string name;
    public string image;

    public BuffType type;

    public float time;
    public BuffTarget target;
    public int effect;
    public float value;
    public Color color;
    public bool isOnce;

    public int casterEffect;
 

    /// <summary>
    /// Effect indexes start at Define.INVALID_INDEX, and the tint starts white instead of the
    /// default clear black.
    /// </summary>
    public BuffScript() {
        effect = Define.INVALID_INDEX;
        casterEffect = Define.INVALID_INDEX;
        color = Color.white;

    }

    /// <summary>
    /// Reads source's members directly, so source must not be null.
    /// </summary>
    public BuffScript(BuffScript source) {
        this.index = source.index;
        this.name = source.name;
        this.type = source.type;
        this.time = source.time;
        this.target = source.target;
        this.effect = source.effect;
        this.value = source.value;
        this.color = source.color;
        this.isOnce = source.isOnce;
        this.casterEffect = source.casterEffect;
    }
}
