/*
 * At Awake, creates one item upgrade button under parent for each item script and initializes it
 * with that script.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemMgrUI : MonoBehaviour {

    public Transform parent;
    private List<ItemUI> uis = new List<ItemUI>();

	void Awake()
    {
        List<ItemScript> scripts = Singleton<ScriptMgr>.Instance.itemScript;
        for(int i = 0; i < scripts.Count; ++i)
        {
            GameObject go = Resource.Instance.Instantiate("UI/ItemBtn");
            go.transform.SetParent(parent, false);
            ItemUI ui = go.GetComponent<ItemUI>();
            ui.Init(scripts[i]);
            uis.Add(ui);
        }
    }
}
