/*
 * Tracks the buff icons shown on screen. Active reuses an icon whose index, value and original
 * duration all match, or otherwise takes one from the first window buff pool and parents it here.
 * Each icon calls DeActive when it expires.
 */
using UnityEngine;
using System.Collections.Generic;

public class WindowBuffMgrUI : SingletonMonoBehaviour<WindowBuffMgrUI> {

	List<BuffWindowUI> buffList = new List<BuffWindowUI> ();

	public void Active(int index, float value, Sprite image, float time){
		var buff = buffList.Find (i => i.index == index && i.value == value && i.GetTime () == time);

		if (buff) {
			// Resets the matching icon's countdown to its full time instead of adding a second
			// icon.
			buff.ExtendTime (time);
			return;
		}

		ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.windowBuffList [0];
		var go = pool.GetObject ();
		go.transform.SetParent (transform, false);
		go.transform.localScale = Vector3.one;
		var script = go.GetComponent<BuffWindowUI> ();
		script.Set (index, value, image, time);
		buffList.Add (script);
	}

	public void DeActive(BuffWindowUI buff){
		buffList.Remove (buff);
	}

	public void Clear(){
		// Forgets the tracked icons without releasing them back to the pool.
		buffList.Clear ();
	}
}
