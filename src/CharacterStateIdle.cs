using UnityEngine;

/// <summary>
/// Idle state: entering clears any attack in progress through AttEnd and then plays the idle
/// animation.
/// </summary>
public class CharacterStateIdle : State
{
    public CharacterStateIdle(BaseCharacter character) : base(character)
    {

    }

    public override void Enter(object[] ar)
    {
        owner.AttEnd();
        owner.PlayAnimation( CharState.IDLE );

    }

    public override void Exit()
    {

    }

    public override void Update()
    {

    }
}
