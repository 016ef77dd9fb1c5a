/*
 * Move state: clears the rigidbody velocity and moves the owner each frame along viewDir at
 * info.speed.
 */
using UnityEngine;

public class CharacterStateMove : State
{
    public CharacterStateMove(BaseCharacter character) : base(character)
    {

    }

    public override void Enter(object[] ar)
    {
        // Zeroing velocity leaves the per-frame position update as the only source of motion.
        owner.rb.velocity = Vector2.zero;
        owner.PlayAnimation( CharState.MOVE );
    }

    public override void Exit()
    {

    }

    public override void Update()
    {
        // Example: a speed of 2 at 0.016 s per frame gives a step of 0.032 along viewDir.
        Vector3 dis = owner.viewDir * owner.info.speed * Time.deltaTime;

        owner.position += dis;
    }
}
