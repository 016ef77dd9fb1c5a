/*
 * Singleton hub for the scene UI. Small forwarding methods let game code drive the fade, the timed
 * message, HP bars, PvP score and names, the result screens and the gold animation without holding
 * those references.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UImgr : SingletonMonoBehaviour<UImgr> {

	public SceneFadeInOut fade = null;
	public ExTextUI exUI = null;
	public Transform popPosition = null;
	public Transform canvas = null;

	/// <summary>
	/// Point where collected gold should go, read live from the gold animation's transform.
	/// </summary>
	public Vector3 goldDest{ get { return gold.transform.position;} }

	public Animation gold;
	public GameObject waitObj;
	public FindBoxUI findBox;

	public VictoryUI victoriUI;
	public DefeatUI defeatUI;

	public NormalHpUI playerHp;
	public NormalHpUI pvpHp;
	public PvPGameUI pvpUI;

	public void SetPvPScore(int p, int n){
		pvpUI.SetScore (p, n);
	}

	public void SetPvPName(string p, string n){
		pvpUI.SetName (p, n);
	}

	public void SetHpPlayer(float curr, float max)
	{
		// Either HP bar may be left unassigned, and both setters then do nothing.
		if (playerHp != null) {
			playerHp.Set (curr, max);
		}
	}

	public void SetHpPvP(float curr, float max)
	{
		if (pvpHp != null) {
			pvpHp.Set (curr, max);
		}
	}

	public void ShowDefeat(int curr, int add){
		defeatUI.SetScore (curr, add);
		defeatUI.gameObject.SetActive (true);
	}

	public void ShowVictory(int curr, int add){
		victoriUI.SetScore (curr, add);
		victoriUI.gameObject.SetActive (true);
	}

	public void ActiveFindBox(){
		findBox.gameObject.SetActive (true);
	}

	public void ActiveWaitObj(bool active)
	{
		waitObj.SetActive (active);
	}

	public void GetGold()
	{
		// Skips the call while the animation is already playing, so repeated pickups do not
		// restart it.
		if (!gold.isPlaying) {
			gold.Play ();
		}
	}

	public void NextStage()
	{
		// Passes no callback and 0 as the second argument.
		fade.FadeIn (null, 0);
	}

	public void ShowEx(string s)
	{
		// Activates the message first, then calls Set, which resets ExTextUI's display countdown.
		exUI.gameObject.SetActive (true);
		exUI.Set (s);
	}

	public void ShowEx(string s, Color color)
	{
		exUI.gameObject.SetActive (true);
		exUI.Set (s, color);
	}

	public void FadeOut(Action func = null, float delay = 0)
	{
		fade.FadeOut(func, delay);
	}

	public void FadeIn(Action func = null)
	{
		fade.FadeIn (func, 0);
	}
}
