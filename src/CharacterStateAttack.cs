/*
 * Attack state: entering sets up the owner's attack data and plays the attack animation, and
 * exiting clears that data through AttEnd.
 */
using UnityEngine;

public class CharacterStateAttack : State
{
    public CharacterStateAttack(BaseCharacter character) : base(character)
    {

    }

    public override void Enter(object[] ar)
    {
        // 공격 정보 초기화
        owner.ChangeAtt();
        owner.PlayAnimation( CharState.ATTACK );

    }

    /// <summary>
    /// Re-entering ATTACK while already attacking does nothing, so the animation and attack data
    /// are not reset.
    /// </summary>
    public override void Overlap() { return; }
    public override void Exit()
    {
        // 공격 정보 정리
        owner.AttEnd();
    }

    public override void Update()
    {

    }
}
