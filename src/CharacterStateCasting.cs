/*
 * Delays a skill by its casting time, optionally showing a casting effect for that long, then
 * hands the skill to the owner's UseSkill.
 */
using UnityEngine;

public class CharacterStateCasting : State
{
    float time;

    SkillScript skill;

    public CharacterStateCasting(BaseCharacter character) : base(character)
    {

    }

    public override void Enter(object[] ar)
    {
        // The caller must pass the SkillScript as the first element of the argument array.
        skill = ar[0] as SkillScript;

        if(skill.castingEffect >= 0)
        {
            // A negative castingEffect means no effect; the effect is given castingTime as its
            // duration.
            EffectMgr.Instance.Launch( skill.castingEffect , owner , skill.castingTime );
        }
        time = skill.castingTime;
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
        time -= Time.deltaTime;
        if( time <= 0 )
        {
            // The false argument is passed to UseSkill once the cast finishes.
            owner.UseSkill( skill , false );
        }
    }
}
