/*
 * Holds the game's data tables and UI sprites. Each table list is filled from XML by name through
 * XmlSerialize or ScriptLoader, and each load clears its list first, so reloading replaces rows
 * instead of appending. LoadAll loads every table on every call, while LoadMain and LoadIngame
 * each load their set only once per instance. Index lookups log an error when nothing matches, and
 * the sprite arrays are loaded from Resources folders when the instance is built.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;
using System;

public class ScriptMgr : Singleton<ScriptMgr> {

	/// <summary>
	/// Once these flags are set, later LoadMain or LoadIngame calls return at once. LoadAll neither
	/// reads nor sets them.
	/// </summary>
	bool isMain = false;
	bool isIngame = false;

	public List<ItemPercentageScript> ItemPercentageScript = new List<ItemPercentageScript>();
	public List<BackGroundScript> BackGroundScript = new List<BackGroundScript>();
	public List<ItemScript> itemScript = new List<ItemScript>();
	public List<RewardScript> RewardScript = new List<RewardScript>();
	public List<SummonScript> summonScript = new List<SummonScript>();
	public List<PotionScript> potionScript = new List<PotionScript>();
	public List<QuestScript> questScript = new List<QuestScript>();
	public List<ShopGoldScript> ShopGoldScript = new List<ShopGoldScript>();
	public List<ShopGoldScript> ShopDiaScript = new List<ShopGoldScript>();
	public List<UpgradeScript> UpgradeTargetScript = new List<UpgradeScript>();
	public List<UpgradeScript> UpgradeScript = new List<UpgradeScript>();
	public List<CharScript> sumCharScript = new List<CharScript>();
	public List<CharScript> charScript = new List<CharScript>();
	public List<CharScript> npcScript = new List<CharScript>();
	public List<CharScript> adNpcScript = new List<CharScript>();
	public List<AdBuffScript> adbuffScript = new List<AdBuffScript>();
	public List<BuffScript> buffScript = new List<BuffScript>();
	public List<ProjectileScript> projectileScript = new List<ProjectileScript>();
	public List<ProjectileScript> sumProjScript = new List<ProjectileScript>();

	public List<EffectScript> effectScript = new List<EffectScript>();

	/// <summary>
	/// Lists the skill files by name and index. LoadSkill turns this into skillMap.
	/// </summary>
	List<SkillSetScript> skillSet = new List<SkillSetScript>();
	/// <summary>
	/// Skill lists keyed by each skill set's index, with one XML file read per set.
	/// </summary>
	public Dictionary<int, List<SkillScript>> skillMap = new Dictionary<int, List<SkillScript>>();

	ScriptLoader loader = new ScriptLoader ();

	/// <summary>
	/// Field initializers run when the instance is constructed, so every sprite folder is loaded up
	/// front rather than on first use.
	/// </summary>
	public Sprite[] rewardSprites = Resources.LoadAll<Sprite> ("UI/Reward");
	public Sprite[] questSprites = Resources.LoadAll<Sprite> ("UI/Quest");
	public Sprite[] potionSprites = Resources.LoadAll<Sprite> ("UI/Potion");
	public Sprite[] buffSprites = Resources.LoadAll<Sprite> ("UI/Buff");
	public Sprite[] projSprites = Resources.LoadAll<Sprite> ("UI/Proj");
	public Sprite[] upgradeSprites = Resources.LoadAll<Sprite> ("UI/Upgrade");
	public Sprite[] summonSprites = Resources.LoadAll<Sprite> ("UI/Summon");
	public Sprite[] itemSprites = Resources.LoadAll<Sprite> ("UI/Item");
	public Sprite[] backGroundSprites = Resources.LoadAll<Sprite> ("UI/BG");
	public Sprite[] rankSprites = Resources.LoadAll<Sprite> ("UI/RANKING");

	/// <summary>
	/// REWARD and any type without its own case fall through to rewardSprites. Array.Find returns
	/// null when no sprite has that name.
	/// </summary>
	public Sprite GetSprite(string spriteName, SpritesType type = SpritesType.REWARD){
		switch (type) {
		case SpritesType.QUEST:
			return Array.Find (questSprites, sp => sp.name == spriteName);
		case SpritesType.POTION:
			return Array.Find (potionSprites, sp => sp.name == spriteName);
		case SpritesType.BUFF:
			return Array.Find (buffSprites, sp => sp.name == spriteName);
		case SpritesType.PROJ:
			return Array.Find (projSprites, sp => sp.name == spriteName);
		case SpritesType.UPGRADE:
			return Array.Find (upgradeSprites, sp => sp.name == spriteName);
		case SpritesType.SUMMON:
			return Array.Find (summonSprites, sp => sp.name == spriteName);
		case SpritesType.ITEM:
			return Array.Find (itemSprites, sp => sp.name == spriteName);
		case SpritesType.BG:
			return Array.Find (backGroundSprites, sp => sp.name == spriteName);
		case SpritesType.RANKING:
			return Array.Find (rankSprites, sp => sp.name == spriteName);
		}

		return Array.Find (rewardSprites, sp => sp.name == spriteName);
	}

	/// <summary>
	/// Loads every table regardless of isMain or isIngame, and sets neither flag, so a later
	/// LoadMain call still reloads its tables.
	/// </summary>
	public void LoadAll(){
		Load<PotionScript> (potionScript, "potionScript");
		Load<QuestScript> (questScript, "questScript");
		Load<ItemPercentageScript>(ItemPercentageScript, "ItemPercentageScript");
		Load<CharScript> (sumCharScript, "sumCharScript");
		Load<CharScript> (charScript, "charScript");
		Load<CharScript> (npcScript, "npcScript");
		Load<CharScript> (adNpcScript, "adNpcScript");
		Load<ShopGoldScript> (ShopGoldScript, "ShopGoldScript");
		Load<ShopGoldScript> (ShopDiaScript, "ShopDiaScript");
		Load<AdBuffScript> (adbuffScript, "adbuffScript");
		Load<BuffScript> (buffScript, "buffScript");
		Load<ProjectileScript> (projectileScript, "ProjectileScript");
		Load<ProjectileScript> (sumProjScript, "SumProjScript");
		Load<EffectScript> (effectScript, "EffectScript");
		Load<RewardScript>(RewardScript, "RewardScript");

		LoadSkill ();
		LoadSummon ();
		LoadItem ();
		LoadBackGround ();
		LoadUpgrade ();
	}

	/// <summary>
	/// Loads every table except RewardScript, which LoadIngame adds.
	/// </summary>
	public void LoadMain(){
		if (isMain) {
			return;
		}

		isMain = true;

		LoadUpgrade ();
		LoadSummon ();
		LoadItem ();
		LoadBackGround ();
		LoadSkill ();

		Load<EffectScript> (effectScript, "EffectScript");
		Load<AdBuffScript> (adbuffScript, "adbuffScript");
		Load<ShopGoldScript> (ShopGoldScript, "ShopGoldScript");
		Load<ShopGoldScript> (ShopDiaScript, "ShopDiaScript");
		Load<PotionScript> (potionScript, "potionScript");
		Load<QuestScript> (questScript, "questScript");
		Load<ItemPercentageScript>(ItemPercentageScript, "ItemPercentageScript");
		Load<CharScript> (sumCharScript, "sumCharScript");
		Load<CharScript> (charScript, "charScript");
		Load<CharScript> (npcScript, "npcScript");
		Load<CharScript> (adNpcScript, "adNpcScript");
		Load<ProjectileScript> (projectileScript, "ProjectileScript");
		Load<ProjectileScript> (sumProjScript, "SumProjScript");
		Load<BuffScript> (buffScript, "buffScript");
	}

	public void LoadIngame(){
		if (isIngame) {
			return;
		}

		isIngame = true;

		// Loads only RewardScript; the main-screen tables come from LoadMain.
		Load<RewardScript>(RewardScript, "RewardScript");
	}

	void LoadBackGround(){
		// The background, item, summon and upgrade tables go through ScriptLoader instead of the
		// generic XML load.
		BackGroundScript.Clear ();
		loader.LoadBackGround (BackGroundScript);
	}

	void LoadItem(){
		itemScript.Clear ();
		loader.LoadItem (itemScript);
	}

	void LoadSummon(){
		summonScript.Clear ();
		loader.LoadSummon (summonScript);
	}

	/// <summary>
	/// These two tables share the UpgradeScript type and differ only by file name.
	/// </summary>
	void LoadUpgrade(){
		UpgradeScript.Clear ();
		loader.LoadUpgrade (UpgradeScript, "UpgradeScript");

		UpgradeTargetScript.Clear ();
		loader.LoadUpgrade (UpgradeTargetScript, "UpgradeTargetScript");
	}

	/// <summary>
	/// Clearing first keeps a repeated load from duplicating rows.
	/// </summary>
	void Load<T>(List<T> script, string scriptName) where T : new(){
		script.Clear ();
		XmlLoad<T>(script, scriptName);
	}

	void LoadSkill(){
		skillSet.Clear ();
		skillMap.Clear ();

		// skillset must load before the loop, because each entry names the file to read.
		XmlLoad<SkillSetScript> (skillSet, "skillset");

		for (int i = 0; i < skillSet.Count; i++) {
			var setScript = skillSet [i];
			var list = new List<SkillScript> ();
			XmlLoad<SkillScript> (list, setScript.name, XmlString.SkillXMLfolder);
			// Dictionary.Add throws if two skill sets share the same index.
			skillMap.Add (setScript.index, list);
		}
	}

	public EffectScript GetEffect(int index){
		// Exists followed by Find scans the list twice. On a miss it logs an error and returns a
		// new default EffectScript instead of null.
		if (!effectScript.Exists (script => script.index == index)) {
			Debug.LogError("[GetEffect] Find Not script index : " + index);
			return new EffectScript ();
		}

		return effectScript.Find (script => script.index == index);
	}

	public BuffScript GetBuff(int index){
		// Same pattern as GetEffect: a miss logs and returns a new default BuffScript.
		if (!buffScript.Exists (script => script.index == index)) {
			Debug.LogError("[GetBuff] Find Not script index : " + index);
			return new BuffScript ();
		}

		return buffScript.Find (script => script.index == index);
	}

	public List<SkillScript> GetSkillScript(int index){
		List<SkillScript> script;

		// On a miss TryGetValue sets the out value to null, so this returns null.
		if (skillMap.TryGetValue (index, out script) == false) {
			Debug.LogError("[GetSkillScript] Find Not script index : " + index);
		}

		return script;
	}

	public void XmlLoad<T> (List<T> scripts, string scriptName, string addfolder = "") where T : new()
	{
		// Creates a new XmlSerialize for each call. addfolder selects a subfolder, such as the
		// skill folder used by LoadSkill.
		XmlSerialize xml = new XmlSerialize ();
		xml.XmlLoad (scripts, scriptName, addfolder);
	}
}
