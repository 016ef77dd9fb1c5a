/*
 * Stun state: stops the owner, plays the stun animation for a caller-given time, then returns to
 * IDLE unless the owner has died meanwhile.
 */
using UnityEngine;

public class CharacterStateStun : State
{
    float time;

    /// <summary>
    /// Makes sure the IDLE change is attempted only once per stun, even if this state stays current
    /// after time runs out.
    /// </summary>
    bool isChanged = false;

    public CharacterStateStun(BaseCharacter character) : base(character)
    {
    }

    public override void Enter(object[] ar)
    {
        owner.rb.velocity = Vector2.zero;
        // The first argument must be a boxed float; a boxed int or double throws
        // InvalidCastException at this unboxing.
        time = (float)ar[0];
        owner.PlayAnimation( CharState.STUN );

        isChanged = false;
    }

    public override void Exit()
    {

    }

    public override void Update()
    {
        time -= Time.deltaTime;

        if( time <= 0 && !isChanged )
        {
            isChanged = true;

            if( !owner.isDie )
            {
                owner.ChangeState( CharState.IDLE );
            }
        }

    }
}
