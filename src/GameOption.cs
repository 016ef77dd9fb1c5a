using System.Numerics;
using UnityEngine;

/// <summary>
/// The player's balances, weapon, background and options, kept across scenes. Init reads them from
/// PlayerPrefs and every change is written back at once (gold as a string).
/// </summary>
public class GameOption : SingletonMonoBehaviour<GameOption> {

	public delegate void GoldHandler(BigInteger gold);
	GoldHandler checkGold;

	public BigInteger gold = 0;
	public int dia;
	public int battleEnter;
	public GameModeType mode = GameModeType.NORMAL;
	public int currProj;
	public int maxProj;
	public int bg;

	bool isEffOn = true;
	/// <summary>
	/// The scene the loading step opens next; kept in memory only.
	/// </summary>
	string load = "main";

	protected override void Awake(){
		base.Awake ();
		DontDestroyOnLoad (this);
	}

	public void Init(){
		gold = new BigInteger (PlayerPrefs.GetString ("GOLD", "0"));
		dia = PlayerPrefs.GetInt ("DIA", 0);
		battleEnter = PlayerPrefs.GetInt ("BATTLE_ENTER", Define.MAX_BATTLE_ENTER);
		currProj = PlayerPrefs.GetInt ("CURR_PROJ", 0);
		maxProj = PlayerPrefs.GetInt ("MAX_PROJ", 0);
		bg = PlayerPrefs.GetInt ("BG", 0);
		isEffOn = PlayerPrefs.GetInt ("EFFECT_ON", 1) == 1;
		UpdateUI ();
	}

	/// <summary>
	/// A negative value spends gold; listeners and the gold texts follow every change.
	/// </summary>
	public void AddGold(BigInteger value){
		gold += value;
		PlayerPrefs.SetString ("GOLD", gold.ToString ());
		PlayerPrefs.Save ();
		UpdateUI ();

		// Handlers of rows destroyed with their scene are dropped instead of called.
		if (checkGold == null)
			return;
		foreach (GoldHandler handler in checkGold.GetInvocationList()) {
			Object target = handler.Target as Object;
			if (handler.Target is Object && target == null)
				checkGold -= handler;
			else
				handler (gold);
		}
	}

	public void AddDia(BigInteger value){
		dia += (int)value;
		SaveInt ("DIA", dia);
	}

	public void AddBattleEnter(int value){
		battleEnter += value;
		SaveInt ("BATTLE_ENTER", battleEnter);
	}

	public void AddCheckGold(GoldHandler handler){
		checkGold -= handler;
		checkGold += handler;
	}

	public void RemoveCheckGold(GoldHandler handler){
		checkGold -= handler;
	}

	public void SetProj(int index){
		currProj = index;
		SaveInt ("CURR_PROJ", currProj);
	}

	public void SetMaxProj(int index){
		maxProj = index;
		SaveInt ("MAX_PROJ", maxProj);
	}

	public void SetBG(int index){
		bg = index;
		SaveInt ("BG", bg);
	}

	public void SetLoad(string scene){
		load = scene;
	}

	public string GetLoad(){
		return load;
	}

	public bool IsEffOn(){
		return isEffOn;
	}

	public void ActiveEff(bool on){
		isEffOn = on;
		SaveInt ("EFFECT_ON", on ? 1 : 0);
	}

	void SaveInt(string key, int value){
		PlayerPrefs.SetInt (key, value);
		PlayerPrefs.Save ();
		UpdateUI ();
	}

	/// <summary>
	/// Refreshes every GoldUI in the scene.
	/// </summary>
	void UpdateUI(){
		foreach (GoldUI ui in FindObjectsOfType<GoldUI>()) {
			ui.UpdateGold ();
			ui.UpdateDia ();
			ui.UpdateBattleEnter ();
		}
	}
}
