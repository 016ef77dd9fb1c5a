/*
 * Creates one background shop button under parent for each background script at Awake. OnClicked
 * asks every button to reset its label, so that owned backgrounds show the swap option.
 */
using UnityEngine;
using System.Collections.Generic;

public class BgMgrUI : SingletonMonoBehaviour<BgMgrUI> {

    public Transform parent;
    private List<BgUI> uis = new List<BgUI>();

	void Awake()
    {
        List<BackGroundScript> scripts = Singleton<ScriptMgr>.Instance.BackGroundScript;
        for(int i = 0; i < scripts.Count; ++i)
        {
            GameObject go = Resource.Instance.Instantiate("UI/BgBtn");
            go.transform.SetParent(parent, false);
            BgUI ui = go.GetComponent<BgUI>();
            ui.Init(scripts[i]);
            uis.Add(ui);
        }
    }

    public void OnClicked()
    {
        // BgUI calls this before relabelling itself, so the clicked button ends up as the only one
        // marked in use.
        uis.ForEach(u => {u.Ready();});
    }
}
