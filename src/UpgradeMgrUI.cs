/*
 * Creates one upgrade button per UpgradeScript entry under parent when the panel wakes, handing
 * each button its script.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpgradeMgrUI : MonoBehaviour {


    public Transform parent;

    List<UpgradeUI> uis = new List<UpgradeUI>();
    void Awake()
    {
        List<UpgradeScript> list = ScriptMgr.Instance.UpgradeScript;

        for( int i = 0 ; i < list.Count ; i++ )
        {
            GameObject go = Resource.Instance.Instantiate( "UI/UpgradeBtn" );

            go.transform.SetParent( parent , false );

            UpgradeUI ui = go.GetComponent<UpgradeUI>();

            ui.Init( list[i] );

            uis.Add( ui );
        }
        
    }

    
}
