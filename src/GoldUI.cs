/*
 * Copies the gold, dia and battleEnter counts from GameOption into their Text fields, on Awake and
 * whenever called. Any Text left unassigned is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldUI : SingletonMonoBehaviour<GoldUI> {

	public Text gold;
	public Text dia;
	public Text battleEnter;

	void Awake(){
		UpdateGold ();
		UpdateDia ();
		UpdateBattleEnter ();
	}

	public void UpdateGold(){
		if (null != gold) {
			gold.text = SingletonMonoBehaviour<GameOption>.Instance.gold.ToString();
		}
	}

	public void UpdateDia(){
		if (null != dia) {
			dia.text = SingletonMonoBehaviour<GameOption>.Instance.dia.ToString();
		}
	}

	public void UpdateBattleEnter(){
		if (null != battleEnter) {
			// A count of 3 is shown as "x3".
			battleEnter.text = string.Format("x{0}", SingletonMonoBehaviour<GameOption>.Instance.battleEnter.ToString ());
		}
	}
}
