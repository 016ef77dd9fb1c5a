/*
 * Builds one potion button for each potion script entry under parent during Awake, in script
 * order. Because of that order, a button's list position matches the potion index that PotionMgr
 * passes to Renew(index). Init gives the player to every button, OnAuto clicks every button at
 * once, and the two Renew overloads refresh one count or all of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class PotionMgrUI : SingletonMonoBehaviour<PotionMgrUI>
{
    public Transform parent = null;
    private List<PotionUI> uis = new List<PotionUI>();

    private void Awake()
    {
        List<PotionScript> potionScripts = Singleton<ScriptMgr>.Instance.potionScript;
        for (int i = 0; i < potionScripts.Count; ++i)
        {
            GameObject potionObj = SingletonMonoBehaviour<Resource>.Instance.Instantiate("UI/PotionBtn");
            potionObj.transform.SetParent(parent, false);
            PotionUI ui = potionObj.GetComponent<PotionUI>();
            ui.Init(potionScripts[i]);
            uis.Add(ui);
        }
    }

    public void Init(Player _player)
    {
        uis.ForEach(u => u.SetPlayer(_player));
    }

    public void OnAuto()
    {
        uis.ForEach(u => u.OnClicked());
    }

    public void Renew(int index)
    {
        uis[index].Renew();
    }

    public void Renew()
    {
        uis.ForEach(u => u.Renew());
    }
}
