/*
 * Creates one projectile button per projectile script at Awake, scrolls the list to the currently
 * selected projectile and shows the notification image while any button reports completion.
 * OnClicked asks every button to reset its state.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ProjMgrUI : SingletonMonoBehaviour<ProjMgrUI> {

    public Transform parent;
    public RectTransform scroll;
    private List<ProjUI> uis = new List<ProjUI>();

    public Image notify;
    

    void Awake()
    {
        List<ProjectileScript> scripts = Singleton<ScriptMgr>.Instance.projectileScript;
        for(int i = 0; i < scripts.Count; ++i)
        {
            GameObject go = Resource.Instance.Instantiate("UI/ProjBtn");
            go.transform.SetParent(parent, false);
            ProjUI ui = go.GetComponent<ProjUI>();
            ui.Init(scripts[i]);
            uis.Add(ui);
        }

        int currProj = GameOption.Instance.currProj;
        const int width = -810;

        // Each page is 810 units wide, so currProj 2 places the content at x = -1620.
        scroll.anchoredPosition = new Vector2(width * currProj, 0);
        CheckNotify();
    }

    public void CheckValueNotify()
    {
        CheckNotify();
    }

    private void CheckNotify()
    {
        // The notification is lit if at least one button reports IsComplete and hidden otherwise.
        bool value = uis.Exists(u => { return u.IsComplete(); });
        notify.enabled = value;
    }

    public void OnClicked()
    {
        uis.ForEach(u => { u.Ready(); });
    }
}
