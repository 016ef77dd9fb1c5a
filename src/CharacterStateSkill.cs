/*
 * Applies a skill when entered: it plays the skill animation, stops the attack, records the skill
 * on the owner, and fires the optional camera shake, projectile, buff and effect. It can then
 * return to IDLE after the skill's duration, and on exit it restores the attack data.
 */
using UnityEngine;

public class CharacterStateSkill : State
{
    float time;
    public CharacterStateSkill(BaseCharacter character) : base(character)
    {

    }

    public override void Enter(object[] ar)
    {
        owner.PlayAnimation( CharState.SKILL );
        // The SkillScript must be the first argument, and it is dereferenced without a null check.
        SkillScript script = ar[0] as SkillScript;

        // 스킬 적용시 공격은 멈춘다.
        owner.AttEnd();
        owner.ChangeSkill( script );

        if( script.isShake )
        {
            Camera.main.GetComponent<ShakePosition>().Shake();
        }


        // A projectile is launched here only if its index is non-negative and directProj is set.
        if(script.projectile >=0 && script.directProj)
        {
            owner.LaunchProjectile( script.projectile );
        }

        if(script.buff >=0 )
        {
            owner.LaunchBuff( script.buff );
        }

        if(script.effect >= 0)
        {
            EffectMgr.Instance.Launch( script.effect , owner );
        }

        // When duration is 0 or less, time stays 0 and Update never leaves the state, so another
        // ChangeState call has to end it.
        time = 0;
        if(script.duration > 0)
        {
            time = script.duration;
        }
    }

    public override void Exit()
    {
        // 공격으로 돌아온다.
        owner.ChangeAtt();
    }

    public override void Update()
    {
        if( time >0 )
        {
            time -= Time.deltaTime;
            if( time <= 0 )
            {
                owner.ChangeState( CharState.IDLE );
            }
        }

    }
}
