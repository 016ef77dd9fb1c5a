/*
 * Singleton that creates one AdBuffCollTimeUI per ad buff script as its own children and routes
 * activation and multiplier queries to them by buff type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdBuffCollTimeMgr : SingletonMonoBehaviour<AdBuffCollTimeMgr>
{
    List<AdBuffCollTimeUI> uis = new List<AdBuffCollTimeUI>();

    void Awake()
    {
        var scripts = Singleton<ScriptMgr>.Instance.adbuffScript;
        for (int i = 0; i < scripts.Count; i++)
        {
            var obj = SingletonMonoBehaviour<Resource>.Instance.Instantiate("UI/AdBuffCollTimeUI");
            obj.transform.SetParent(transform, false);
            var ui = obj.GetComponent<AdBuffCollTimeUI>();
            ui.Init(scripts[i]);
            uis.Add(ui);
        }
        
    }

    public void Active( AdBuffType type )
    {
        // Indexes by the enum's integer value, so adbuffScript must be ordered to match
        // AdBuffType's numbering; for example, a type whose value is 2 reaches the third UI
        // created in Awake.
        uis[(int)type].Active();
    }

    public float Get( AdBuffType type )
    {
        return uis[(int)type].Get();
    }
}
