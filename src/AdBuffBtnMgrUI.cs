/*
 * At Awake, builds one AdBuffBtnUI per ad buff script entry by instantiating the "UI/AdBuffBtn"
 * prefab under parent, initializing it with that entry in list order, and keeping it in uis.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdBuffBtnMgrUI : MonoBehaviour
{
    public Transform parent;
    List<AdBuffBtnUI> uis = new List<AdBuffBtnUI>();

    void Awake()
    {
        var scripts = Singleton<ScriptMgr>.Instance.adbuffScript;
        for (int i = 0; i < scripts.Count; i++)
        {
            var obj = SingletonMonoBehaviour<Resource>.Instance.Instantiate("UI/AdBuffBtn");
            // Passing false keeps the prefab's local layout values instead of preserving its world
            // position.
            obj.transform.SetParent(parent, false);
            var ui = obj.GetComponent<AdBuffBtnUI>();
            ui.Init(scripts[i]);
            uis.Add(ui);
        }
        
    }
}
