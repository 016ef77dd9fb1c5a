/// <summary>
/// Makes a Buff from its script and puts it on the target's BuffMgr. Without time and value the
/// script's own are used; att is the damage a poison is measured against (the caster's by default).
/// </summary>
public class BuffFactory : Singleton<BuffFactory>
{
    public Buff Create(BuffScript script, BaseCharacter target, BaseCharacter caster)
    {
        return Create(script, target, caster, script.time, script.value);
    }

    public Buff Create(BuffScript script, BaseCharacter target, BaseCharacter caster, float att)
    {
        return Add(new Buff(script, target, caster, script.time, script.value, att));
    }

    public Buff Create(BuffScript script, BaseCharacter target, BaseCharacter caster, float time, float value)
    {
        float att = (script.target == BuffTarget.ENEMY && caster != null) ? caster.GetTotalDamage() : 0f;
        return Add(new Buff(script, target, caster, time, value, att));
    }

    Buff Add(Buff buff)
    {
        if (buff.target == null || buff.target.isDie)
        {
            return null;
        }
        buff.target.buffMgr.Add(buff);
        return buff;
    }
}
