/*
 * Sets the main screen background from the saved choice and shows the how-to panel until TUTO_MAIN
 * is stored. When the background is changed, it applies that background's bonus to the player.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MainUI : SingletonMonoBehaviour<MainUI> {

	public HowToUIButtonExplain howTo;

	public Image backGround = null;

	void Start(){
		backGround.sprite = Singleton<ScriptMgr>.Instance.GetSprite (SingletonMonoBehaviour<GameOption>.Instance.bg.ToString (), SpritesType.BG);
	}

	void Awake(){
		string str = PlayerPrefs.GetString ("TUTO_MAIN");
		howTo.gameObject.SetActive (string.IsNullOrEmpty (str));
	}

	public void ChangeBG(int index){
		// index is a position in the BackGroundScript list, while the sprite name comes from the
		// entry's own index field.
		BackGroundScript script = Singleton<ScriptMgr>.Instance.BackGroundScript [index];	
		backGround.sprite = Singleton<ScriptMgr>.Instance.GetSprite (script.index.ToString (), SpritesType.BG);

		if (script.list.Count <= 0)
			return;

		Player player = SingletonMonoBehaviour<GameMgr>.Instance.GetPlayer ();

		// Only the first ability in the list is applied, with 1 as the last argument.
		var ability = script.list [0];	
		Singleton<ItemUpstateMgr>.Instance.UpState (player, ability.type, ability.value, 1);
	}
}
