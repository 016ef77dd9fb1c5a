/*
 * Hit-reaction state that keeps the character in DAMAGE for half a second and then returns it to
 * IDLE.
 */
using UnityEngine;

public class CharacterStateDamage : State
{
    private float time;
    public CharacterStateDamage(BaseCharacter character) : base(character)
    {
    }

    public override void Enter(object[] ar)
    {
        time = 0.5f;
    }

    public override void Exit()
    {

    }

    public override void Update()
    {
        // The guard makes the IDLE request happen on a single frame only; after that, time stays
        // at or below 0.
        if(time >0)
        {
            time -= Time.deltaTime;
            if( time <= 0 )
            {
                owner.ChangeState( CharState.IDLE );
            }
        }
    }
}
