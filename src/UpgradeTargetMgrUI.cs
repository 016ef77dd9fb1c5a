using UnityEngine;
using System.Collections.Generic;

public class UpgradeTargetMgrUI : MonoBehaviour
{
    public Transform parent;

    List<UpgradeTargetUI> uis = new List<UpgradeTargetUI>();
    void Awake()
    {
        // Same pattern as UpgradeMgrUI, but for the target upgrade scripts, using the
        // UpgradeTargetBtn prefab and UpgradeTargetUI.
        List<UpgradeScript> list = ScriptMgr.Instance.UpgradeTargetScript;

        for( int i = 0 ; i < list.Count ; i++ )
        {
            GameObject go = Resource.Instance.Instantiate( "UI/UpgradeTargetBtn" );

            go.transform.SetParent( parent , false );

            UpgradeTargetUI ui = go.GetComponent<UpgradeTargetUI>();

            ui.Init( list[i] );

            uis.Add( ui );
        }

    }

}
