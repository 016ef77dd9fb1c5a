/*
 * Two plain data records: character stats with skill and projectile links, and a skill set holding
 * an index and a name.
 */
using UnityEngine;
public class CharScript {
    [EditorGUI(enable = false)]
    public int index;
    public string name;
    public string image;
    public string prefab;//프리팹 이름
    public float attspd;//공격속도
    public float spd;//이동속도
    public int skill;//스킬 인덱스
    public bool isSkilled;//스킬을 가지고 있는가
    public int proj;
    public float autoAttTime;
    public float hp;
    /// <summary>
    /// Attack speed starts at 1 and the projectile link at Define.INVALID_INDEX.
    /// </summary>
    public CharScript() {
        attspd =1;
        skill = 0;
        proj = Define.INVALID_INDEX;
    }
   
}

public class SkillSetScript {
    public int index;
    public string name;
    public SkillSetScript() {

    }
}
