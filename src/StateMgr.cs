/*
 * Finite state machine for a character: states are registered by CharState key, Update forwards to
 * the current state, and ChangeState exits the old state before entering the new one.
 */
using UnityEngine;
using System.Collections.Generic;

// 상태머신 관리자
public class StateMgr
{
    /// <summary>
    /// Handed to subclasses so they can create states bound to the same character.
    /// </summary>
    protected BaseCharacter owner;

    // 현재 상태인 인덱스
    public CharState currIndex { get; private set; }

    // 현재 상태
    private State currState;

    // 상태 보관소
    Dictionary<CharState , State> mapState = new Dictionary<CharState , State>();

    public StateMgr( BaseCharacter character )
    {
        owner = character;
    }

    // 상태 추가
    public void AddState(CharState index , State state)
    {
        // Dictionary.Add throws on a duplicate key, so each CharState can be registered only once.
        mapState.Add( index , state );
    }

    public virtual void Initialize()
    {

    }

    // State Update
    public void Update()
    {
        // Nothing runs until the first ChangeState has set a state.
        if( currState != null )
        {
            currState.Update();
        }
    }


    // 상태 체인지
    public void ChangeState(CharState index , object[] ar)
    {

        // currIndex starts at CharState's default value, so the first request for that value finds
        // currState null and takes the Enter branch.
        if( currIndex == index )
        {
            if( currState !=null)
            {
                // Requesting the current state again calls Overlap instead of Exit and Enter, so
                // the state's timers and arguments are not reset.
                currState.Overlap();
            }
            else
            {
                currState = mapState[index];
                currIndex = index;

                currState.Enter(ar);
            }
            return;
        }
        if( currState != null )
        {
            currState.Exit();
        }

        // An index that was never registered throws KeyNotFoundException here, after the old state
        // has already exited.
        currState = mapState[index];
        currIndex = index;

        currState.Enter(ar);
    }
}
