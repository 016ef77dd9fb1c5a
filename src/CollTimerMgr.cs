/*
 * Ticks every registered cooldown each frame, grouped by CoolUIType. It reports the remaining time
 * to the entry's CoolTimeUI, and once time reaches zero it calls CoolEnd and drops the entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollTimerMgr : SingletonMonoBehaviour<CollTimerMgr> {

	public Dictionary<CoolUIType, List<CoolTimeInfo>> coolmap = new Dictionary<CoolUIType, List<CoolTimeInfo>>();

	void Awake(){
		// Creates one list per enum value. Update looks the lists up by casting 0 to Count-1, so
		// it relies on the enum values running from 0 with no gaps.
		int count = System.Enum.GetValues (typeof(CoolUIType)).Length;
		for (int i = 0; i < count; i++) {
			coolmap.Add ((CoolUIType)i, new List<CoolTimeInfo> ());
		}
	}

	void Update(){
		for (int i = 0; i < coolmap.Count; i++) {
			var list = coolmap [(CoolUIType)i];

			// index only advances when nothing was removed, because RemoveAt shifts the next entry
			// into the current slot.
			for (int index = 0; index < list.Count; ) {
				var slot = list [index];

				slot.currtime -= Time.deltaTime;

				if (slot.ui != null) {
					slot.ui.Cool (slot.currtime);	
				}

				// Example: a 0.5 s cooldown with 0.2 s frames goes 0.3, 0.1, then -0.1, so it ends
				// on the third frame.
				if (slot.currtime <= 0) {
					if (slot.ui != null) {
						slot.ui.CoolEnd ();	
					}
					list.RemoveAt (index);
				} else {
					index++;	
				}
			}
		}
	}

	public void Add(CoolUIType type, int index, float time, CoolTimeUI ui){
		var info = new CoolTimeInfo ();
		info.index = index;	
		info.scriptTime = time;
		info.currtime = time;
		info.ui = ui;
		var list = coolmap [type];
		list.Add (info);
	}

	public void Remove(CoolUIType type, int index){
		var list = coolmap [type];
		// Drops every entry with that index, not only the first.
		list.RemoveAll (l => l.index == index);
	}
}
