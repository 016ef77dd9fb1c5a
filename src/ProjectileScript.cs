/*
 * Data record describing a projectile: spd, range, size and scale, timing, counts, many behavior
 * flags, and integer references to buffs, effects and linked projectiles. The constructor sets
 * defaults so reference fields start at Define.INVALID_INDEX instead of 0 and motion values start
 * nonzero.
 */
using System.Security.Cryptography;
using UnityEngine;

public class ProjectileScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string name;
    public string image;
    public string prefab;
    public ProjType type;
    public float spd;
    public float range;
    public Vector2 size;
    public Vector2 scale;
    public float durationTime;
    public int buff;
    public int effect;
    public int collEffect;
    [EditorGUI(name = "직타")]
    public bool directTarget;
    public bool isOwnerRot;
    public bool isGuide;
    public bool isThrough;
    public Vector3 randMin;
    public Vector3 offset;
    public Vector3 rotation;
    public int count;
    public int linkProj;
    public int collLinkProj;
    public float delay;
    public float term;
    public bool isCollStop;
    public bool targetPosition;
    public bool isRandPosition;
    public bool isPositionZero;
    public ProjShape shape;
    public bool isShake;
    public bool isMoveRot;
    public Vector2 addforce;
    public bool isRandTarget;
    public int gold;
    public int att;
    public string need;
    public bool isRotAni;

    /// <summary>
    /// Sets spd 20, range 25, scale 3 by 3 and prefab "projSprite"; every field not assigned here
    /// keeps the C# default of zero, false or null.
    /// </summary>
    public ProjectileScript()
    {
        name = string.Empty;
        prefab = "projSprite";
        // The five reference fields buff, effect, collEffect, linkProj and collLinkProj all start
        // at Define.INVALID_INDEX.
        buff = Define.INVALID_INDEX;
        effect = Define.INVALID_INDEX;
        collEffect = Define.INVALID_INDEX;
        linkProj = Define.INVALID_INDEX;
        collLinkProj = Define.INVALID_INDEX;
        delay = -1;
        spd = 20;
        range = 25;
        delay = 0;
        scale = new Vector2(3, 3);
    }
}
