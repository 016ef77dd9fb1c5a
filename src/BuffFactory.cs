/// <summary>
/// Makes a Buff from its script and puts it on the target's BuffMgr. Without time and value the
/// script's own are used; att is the damage a poison is measured against (the caster's by default).
/// </summary>
public class BuffFactory : Singleton<BuffFactory>
{
    public void Create(BuffScript script, BaseCharacter target, BaseCharacter caster)
    {
        Create(script, target, caster, script.time, script.value);
    }

    public void Create(BuffScript script, BaseCharacter target, BaseCharacter caster, float att)
    {
        Add(new Buff(script, target, caster, script.time, script.value, att));
    }

    public void Create(BuffScript script, BaseCharacter target, BaseCharacter caster, float time, float value)
    {
        float att = script.target == BuffTarget.ENEMY ? caster.GetTotalDamage() : 0f;
        Add(new Buff(script, target, caster, time, value, att));
    }

    void Add(Buff buff)
    {
        if (!buff.target.isDie)
        {
            buff.target.buffMgr.Add(buff);
        }
    }
}
