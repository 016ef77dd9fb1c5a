using UnityEngine;

/// <summary>
/// Equipment levels, one ItemInfo per ItemParts, kept in PlayerPrefs as ITEM_LV + part.
/// ItemUI pays the diamonds and rolls the chance before calling Upgrade.
/// </summary>
public class InvenMgr : Singleton<InvenMgr> {

	public ItemInfo[] equips;

	public void Init(){
		int count = System.Enum.GetValues (typeof(ItemParts)).Length;
		equips = new ItemInfo[count];
		for (int i = 0; i < count; i++) {
			equips [i] = new ItemInfo ();
			equips [i].lv = PlayerPrefs.GetInt ("ITEM_LV" + i, 0);
		}
	}

	/// <summary>
	/// Adds one level, saves it and gives the player that one level's abilities.
	/// </summary>
	public void Upgrade(ItemParts parts){
		int index = (int)parts;
		equips [index].lv++;
		PlayerPrefs.SetInt ("ITEM_LV" + index, equips [index].lv);
		PlayerPrefs.Save ();

		Apply (SingletonMonoBehaviour<GameMgr>.Instance.GetPlayer (), index, 1);
	}

	/// <summary>
	/// Gives a character the abilities of every equipment level (for a freshly spawned player).
	/// </summary>
	public void EquipApply(BaseCharacter character){
		for (int i = 0; i < equips.Length; i++) {
			Apply (character, i, equips [i].lv);
		}
	}

	void Apply(BaseCharacter character, int index, int lv){
		var list = Singleton<ScriptMgr>.Instance.itemScript [index].list;
		for (int k = 0; k < list.Count; k++) {
			Singleton<ItemUpstateMgr>.Instance.UpState (character, list [k].type, list [k].value, lv);
		}
	}
}
