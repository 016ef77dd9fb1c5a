/*
 * Registers the character's states in the base StateMgr, keyed by CharState, with each state bound
 * to the same owner.
 */
using UnityEngine;




public class CharacterStateMgr : StateMgr
{
    public CharacterStateMgr(BaseCharacter character) : base(character)
    {

    }

    /// <summary>
    /// Must run before the first ChangeState, because lookups of an unregistered key throw. Calling
    /// it twice throws, since each AddState uses Dictionary.Add.
    /// </summary>
    public override void Initialize()
    {
        AddState( CharState.IDLE , new CharacterStateIdle( owner ) );
        AddState( CharState.MOVE , new CharacterStateMove( owner ) );
        AddState( CharState.ATTACK , new CharacterStateAttack( owner ) );
        AddState( CharState.CASTING , new CharacterStateCasting( owner ) );
        AddState( CharState.SKILL , new CharacterStateSkill( owner ) );
        AddState( CharState.DAMAGE , new CharacterStateDamage( owner ) );
        AddState( CharState.STUN , new CharacterStateStun( owner ) );
        AddState( CharState.DEAD , new CharacterStateDead( owner ) );
    }
}
