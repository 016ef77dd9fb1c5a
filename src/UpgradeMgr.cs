/*
 * Holds the stat upgrade levels and the target upgrade levels, stored in PlayerPrefs under
 * UPGRADE_LV and UPGRADE_TARGET_LV plus the slot index. Init reloads both arrays from those keys
 * and sizes them from ScriptMgr's UpgradeScript and UpgradeTargetScript, so it has to run before
 * the other methods. EquipApply pushes the full levels onto a character through ItemUpstateMgr.
 * Upgrade and UpgradeTarget raise one level, save it at once, and apply only the one new level to
 * the current player.
 */
using UnityEngine;
/// <summary>
/// 능력치 강화를 관리하는 매니져
/// 각 강화하기전에 현재 강화한 정보들이 필요하기에 재시작시 세팅합니다.
/// </summary>
[System.Serializable]
public class UpgradeMgr : Singleton<UpgradeMgr> {

    /// <summary>
    /// Parallel to ScriptMgr.UpgradeScript: the slot at index i uses the script at the same index.
    /// </summary>
    public UpgradeInfo[] upgrades;

    /// <summary>
    /// Parallel to ScriptMgr.UpgradeTargetScript by index.
    /// </summary>
    public UpgradeInfo[] targets;

    /// <summary>
    /// Writes the current levels to PlayerPrefs; target levels are not written here.
    /// </summary>
    public void Save()
    {
        for( int i = 0 ; i < upgrades.Length ; i++ )
        {
            UpgradeInfo upgrade = upgrades[i];

            PlayerPrefs.SetInt("UPGRADE_LV" + i , upgrade.lv );
        }
        PlayerPrefs.Save();
    }

    public void Init()
    {
        int count = ScriptMgr.Instance.UpgradeScript.Count;
        upgrades = new UpgradeInfo[count];

        // 강화된 능력치 정보 로드
        for(int i=0;i<upgrades.Length;i++)
        {
            UpgradeInfo info = new UpgradeInfo();

            info.index = i;
            // A missing key reads as level 0.
            info.lv = PlayerPrefs.GetInt( "UPGRADE_LV" + i , 0 );

            upgrades[i] = info;

        }


        count = ScriptMgr.Instance.UpgradeTargetScript.Count;
        targets = new UpgradeInfo[count];

        for( int i = 0 ; i < targets.Length ; i++ )
        {
            UpgradeInfo info = new UpgradeInfo();

            info.index = i;
            info.lv = PlayerPrefs.GetInt( "UPGRADE_TARGET_LV" + i , 0 );

            targets[i] = info;

        }


    }

    /// <summary>
    /// 강화된 수치를 결과값으로 넘긴다.
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public float GetValue(UpgradeType type)
    {
        // The UpgradeType value is used directly as the array index, so the enum order must match
        // the script order.
        UpgradeInfo upgrade = upgrades[(int)type];

        UpgradeScript script = ScriptMgr.Instance.UpgradeScript[( int )type];

        AbilityScript ability = script.list[0];

        if( ability != null)
        {
            // This works out to lv * value: with a value of 5 at level 3, 5 + 2 * 5 = 15, and at
            // level 0 the result is 0.
            return script.list[0].value + ( (upgrade.lv-1) *script.list[0].value);
        }
        return  0;
    }

    /// <summary>
    /// 캐릭터에 강화치를 합연산으로 처리합니다.
    /// </summary>
    /// <param name="character"></param>
    public void EquipApply( BaseCharacter character )
    {
        // Each ability in a slot's script receives the slot's whole level as its multiplier, so a
        // freshly spawned character gets every level at once.
        for(int i=0;i<upgrades.Length;i++)
        {
            UpgradeInfo upgrade = upgrades[i];
            UpgradeScript script = ScriptMgr.Instance.UpgradeScript[i];

            var list = script.list;
            for(int k = 0 ; k < list.Count ; k++)
            {
                ItemUpstateMgr.Instance.UpState( character , list[k].type , list[k].value , upgrade.lv );
            }
        }

        for( int i = 0 ; i < targets.Length ; i++ )
        {
            UpgradeInfo upgrade = targets[i];
            UpgradeScript script = ScriptMgr.Instance.UpgradeTargetScript[i];

            var list = script.list;
            for( int k = 0 ; k < list.Count ; k++ )
            {
                ItemUpstateMgr.Instance.UpState( character , list[k].type , list[k].value , upgrade.lv );
            }
        }
    }

    public void Upgrade(int index)
    {
        // An index outside the array throws before anything is saved.
        upgrades[index].lv++;

        PlayerPrefs.SetInt("UPGRADE_LV" + index , upgrades[index].lv );
        PlayerPrefs.Save();

        Player player = GameMgr.Instance.GetPlayer();

        UpgradeScript script = ScriptMgr.Instance.UpgradeScript[index];

        var list = script.list;
        for( int i = 0 ; i < list.Count ; i++ )
        {
            // A multiplier of 1 adds just the newly bought level, since the earlier levels are
            // taken to be already on the player.
            ItemUpstateMgr.Instance.UpState( player , list[i].type , list[i].value , 1 );
        }
    }

    public void UpgradeTarget( int index )
    {
        targets[index].lv++;

        PlayerPrefs.SetInt( "UPGRADE_TARGET_LV" + index , targets[index].lv );
        PlayerPrefs.Save();

        Player player = GameMgr.Instance.GetPlayer();

        UpgradeScript script = ScriptMgr.Instance.UpgradeTargetScript[index];

        var list = script.list;
        for( int i = 0 ; i < list.Count ; i++ )
        {
            // Same one-level application as Upgrade, using the target upgrade scripts.
            ItemUpstateMgr.Instance.UpState( player , list[i].type , list[i].value , 1 );
        }
    }

}
