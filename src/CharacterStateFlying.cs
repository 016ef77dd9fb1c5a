/*
 * Placeholder state whose Enter, Exit and Update do nothing.
 */
using UnityEngine;

// 날라가는 상태
public class CharacterStateFlying : State
{
    public CharacterStateFlying(BaseCharacter character) : base(character)
    {
    }

    public override void Enter(object[] ar)
    {
    }

    public override void Exit()
    {
    }

    public override void Update()
    {
    }
}
