/*
 * Shared singleton base that passes each call on to every CoolTimeUI in buffList. Init is an empty
 * virtual hook that subclasses can override.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseBuffMgrUI : SingletonMonoBehaviour<BaseBuffMgrUI> {

	protected List<CoolTimeUI> buffList = new List<CoolTimeUI> ();

	public virtual void Init(){}

	public void SetPlayer(BaseCharacter player){
		buffList.ForEach (g => g.SetPlayer (player));
	}

	public void OnAutoClicked(){
		buffList.ForEach (g => g.OnAutoClicked ());
	}

	public void OnClicked(){
		// Passes true, so each slot handles this as an automatic trigger rather than a manual
		// button press.
		buffList.ForEach (g => g.OnClicked (true));
	}
}
