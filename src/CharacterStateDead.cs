/*
 * Dead state: entering only plays the death animation, and nothing in this state leaves it.
 */
using UnityEngine;

public class CharacterStateDead : State
{
    public CharacterStateDead(BaseCharacter character) : base(character)
    {
    }

    public override void Enter(object[] ar)
    {
        owner.PlayAnimation( CharState.DEAD );
    }

    public override void Exit()
    {

    }

    public override void Update()
    {

    }
}
