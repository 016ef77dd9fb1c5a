using UnityEngine;

/// <summary>
/// Base state; the owner is fixed when it is built.
/// </summary>
public class State
{
    // 상태 소유자
    protected BaseCharacter owner;

    public State (BaseCharacter character)
    {
        this.owner = character;
    }

    // 최초 진입
    public virtual void Enter(object[] ar = null)
    {

    }

    // 재진입용
    public virtual void Overlap()
    {

    }

    // 상태 탈출
    public virtual void Exit()
    {

    }

    // 상태 동작
    public virtual void Update()
    {

    }

}
