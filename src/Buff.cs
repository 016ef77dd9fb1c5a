using UnityEngine;

/// <summary>
/// One running buff on a character, made by BuffFactory and ticked by the target's BuffMgr.
/// ATT doubles the target's damage while it runs (BaseCharacter.GetTotalDamage), ATT_SPD adds value
/// to attspd, AUTO_ATT takes value seconds off autoAttTime. A buff on an enemy (BuffTarget.ENEMY)
/// of type ATT poisons it instead: value percent of the hit's att every second.
/// </summary>
public class Buff
{
    public BuffScript script;
    public BaseCharacter target;
    public BaseCharacter caster;
    public float time;
    public float value;
    float att;
    float tick;
    CharInfo startInfo;

    public Buff(BuffScript _script, BaseCharacter _target, BaseCharacter _caster, float _time, float _value, float _att)
    {
        script = _script;
        target = _target;
        caster = _caster;
        time = _time;
        value = _value;
        att = _att;
    }

    public bool IsPoison
    {
        get { return script.target == BuffTarget.ENEMY && script.type == BuffType.ATT; }
    }

    public void Start()
    {
        startInfo = target.info;
        SetStat(1f);

        if (script.effect >= 0)
        {
            SingletonMonoBehaviour<EffectMgr>.Instance.Launch(script.effect, target, time);
        }
        if (script.casterEffect >= 0)
        {
            SingletonMonoBehaviour<EffectMgr>.Instance.Launch(script.casterEffect, caster);
        }
    }

    /// <summary>
    /// Stats are given back only to the CharInfo they were added to; Initialize replaces info, so a
    /// buff cleared after that leaves the new stats alone.
    /// </summary>
    public void End()
    {
        if (target.info == startInfo)
        {
            SetStat(-1f);
        }
        SingletonMonoBehaviour<EffectMgr>.Instance.ReleaseEff(script.effect, target);
    }

    void SetStat(float sign)
    {
        switch (script.type)
        {
            case BuffType.ATT_SPD:
                target.AddAttSpd(value * sign);
                break;
            case BuffType.AUTO_ATT:
                target.AddAutoAttTime(-value * sign);
                break;
        }
    }

    /// <summary>
    /// Returns true once the time is over.
    /// </summary>
    public bool Update(float dt)
    {
        time -= dt;
        if (IsPoison)
        {
            tick += dt;
            if (tick >= 1f)
            {
                tick -= 1f;
                target.OnDamagedPoison(att * value * 0.01f, script.color);
            }
        }
        return time <= 0f;
    }
}
