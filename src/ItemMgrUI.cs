using UnityEngine;
using System.Collections.Generic;

public class ItemMgrUI : MonoBehaviour {

    public Transform parent;
    private List<ItemUI> uis = new List<ItemUI>();

	void Awake()
    {
        List<ItemScript> sptips = Singleton<ScriptMgr>.Instance.itemScript;
        for(int i = 0; i < sptips.Count; ++i)
        {
            GameObject go = Resource.Instance.Instantiate("UI/ItemBtn");
            go.transform.SetParent(parent, false);
            ItemUI ui = go.GetComponent<ItemUI>();
            ui.Init(sptips[i]);
            uis.Add(ui);
        }
    }
}
