/*
 * Data record for one skill: damage, cool and casting times, linked buff, projectile and effect
 * indexes, animation triggers, gold cost and multipliers.
 */
using UnityEngine;

public class SkillScript {
    [EditorGUI(enable = false)]
    public int index;

    public string name;
    public string explain;
    public float att;//스킬데미지

    public float coolTime;//스킬 쿨타임
    public float castingTime;

    [EditorGUI(name ="UI이미지")]
    public string image;

    public int buff;//스킬관련버프(지속시간이 있으면 버프 없으면 그냥 스킬공격력)

    public int projectile;
    [EditorGUI(name ="애니메이션트리거")]
    public string trigger;
    public string castingTrigger;
    public int effect;
    public int castingEffect;

    public SkillProgressType type;//액티브 패시브 구분 only 액티브
    public float value;
    public bool isOnce;
    public float duration;
    public bool directProj;

    public int gold;
    public float goldMulti;
    public float attMulti;
    public bool isShake;
    /// <summary>
    /// Strings start empty instead of null, damage starts at 100, every linked index starts at
    /// Define.INVALID_INDEX, and directProj starts on.
    /// </summary>
    public SkillScript() {
        name = string.Empty;
        image = string.Empty;
        att = 100f;
        trigger = string.Empty;
        castingTrigger = string.Empty;
        explain = string.Empty;
        buff = Define.INVALID_INDEX;
        projectile = Define.INVALID_INDEX;
        effect = Define.INVALID_INDEX;
        castingEffect = Define.INVALID_INDEX;
        directProj = true;
    }
}
