/*
 * At Start, creates one summon button for each summon script, puts it under parent and initializes
 * it in list order. This class fills the uis list but never reads it.
 */
using System.Collections.Generic;
using UnityEngine;

public class SummonMgrUI : MonoBehaviour
{
    public Transform parent = null;
    private List<SummonUI> uis = new List<SummonUI>();

    private void Start()
    {
        List<SummonScript> sumScripts = Singleton<ScriptMgr>.Instance.summonScript;
        for (int i = 0; i < sumScripts.Count; ++i)
        {
            GameObject sumObj = SingletonMonoBehaviour<Resource>.Instance.Instantiate("UI/SummonBtn");
            sumObj.transform.SetParent(parent, false);
            SummonUI ui = sumObj.GetComponent<SummonUI>();
            ui.Init(sumScripts[i]);
            uis.Add(ui);
        }
    }
}
