/*
 * Receives animation events on a hero's object and forwards them to the BaseCharacter set by Init,
 * which must be called before any event fires.
 */
using UnityEngine;

// 히어로 클래스에 추가해주는 클래스.
// 애니메이션 이벤트 처리
public class TagEvent : MonoBehaviour
{
    private BaseCharacter character;

    public void Init(BaseCharacter _char)
    {
        character = _char;
    }
    public void AttStart()
    {
        // 발사체 공격
        if(character.IsScriptProj())
        {
            // Ranged characters fire on the attack event instead of starting a melee hit.
            character.LaunchProjectile();
        }

        //근접공격
        else
        {
            character.AttStart();
        }
    }

    public void AttEnd()
    {
        character.AttEnd();
        
        // The attack ends on the animation's end event, returning the character to IDLE.
        character.ChangeState( CharState.IDLE );
    }

    public void SkillEnd()
    {
        character.SkillEnd();
    }

}
