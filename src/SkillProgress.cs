/*
 * Decides when a character fires a skill automatically. SkillTimer fires it each time its cool
 * time elapses, and SkillCheckHp fires it when CheckHp receives HP at or below the skill's value.
 * Both cast first when castingTime is above 0 and otherwise use the skill at once, and both stop
 * for good after firing if the skill's isOnce is set.
 */
using UnityEngine;

public abstract class SkillProgress
{
    // 스크립트 소유자
    protected BaseCharacter owner;


    // 스킬 정보
    protected SkillScript script;

    // 일회용체크
    protected bool isOnce;

    public SkillProgress (BaseCharacter _owner , SkillScript skill)
    {
        owner = _owner;
        script = skill;
    }

    /// <summary>
    /// Called every frame by the owner of this object.
    /// </summary>
    public abstract void Update();

    /// <summary>
    /// Called with the character's current HP; SkillTimer ignores it.
    /// </summary>
    public abstract void CheckHp(float hp);
}

public class SkillTimer : SkillProgress
{
    private float coolTime;

    private float elapsed;

    public SkillTimer(BaseCharacter _owner , SkillScript skill) : base(_owner,skill)
    {
        coolTime = skill.coolTime;
    }

    private void Active()
    {
        // Nothing fires and isOnce stays unchanged when the owner reports the skill as not usable.
        if (owner.IsValidSkill())
        {
            if (script.castingTime > 0)
            {
                owner.SkillCasting(script);
            }
            else
            {
                owner.UseSkill(script);
            }

            // 1회 발동체크
            isOnce = script.isOnce;
        }
    }

    public override void Update()
    {

        if (isOnce)
            return;

        elapsed += Time.deltaTime;

        // elapsed resets to 0 even when the character cannot use the skill, so a blocked turn waits
        // a full cycle again.
        if (elapsed >= coolTime)
        {
            elapsed = 0;
            Active();
        }

        // Reports progress every frame, including the frame on which it reset to 0, so a cooldown
        // display can follow elapsed against coolTime.
        owner.SkillCool(elapsed, coolTime);
    }

    public override void CheckHp(float hp)
    {
        
    }
}

public class SkillCheckHp : SkillProgress
{
    // 스킬 발동 HP
    private float checkHp;

    public SkillCheckHp(BaseCharacter _owner, SkillScript skill) : base(_owner, skill)
    {
        // The skill's value is used as the HP threshold.
        checkHp = skill.value;
    }

    public override void Update()
    {
        return;
    }

    public override void CheckHp(float hp)
    {
        if (isOnce)
            return;

        // Example: with a threshold of 30, HP 31 returns early, while HP 30 or lower fires.
        // Without isOnce, the skill fires again on every call made while HP stays at or below the
        // threshold.
        if (hp > checkHp)
            return;

        if (script.castingTime > 0)
        {
            owner.SkillCasting(script);
        }
        else
        {
            owner.UseSkill(script);
        }

        isOnce = script.isOnce;
    }
}
