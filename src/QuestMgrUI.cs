/*
 * Builds one QuestUI button per quest script and keeps their progress values in step with
 * QuestMgr. It also turns on a notification image while any quest is ready to claim.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class QuestMgrUI : SingletonMonoBehaviour<QuestMgrUI>
{
    public Transform parent;

    List<QuestUI> uis = new List<QuestUI>();

    public Image notify;
    /// <summary>
    /// ScriptMgr.questScript must already be loaded; each button gets the quest's list index as its
    /// id.
    /// </summary>
    void Awake()
    {
        List<QuestScript> list = ScriptMgr.Instance.questScript;

        for( int i = 0 ; i < list.Count ; i++ )
        {
            GameObject go = Resource.Instance.Instantiate( "UI/QuestBtn" );

            go.transform.SetParent( parent , false );

            QuestUI ui = go.GetComponent<QuestUI>();

            ui.Init( i , list[i] );

            uis.Add( ui );

        }

        CheckValueNotify();

    }

    /// <summary>
    /// Call after quest progress changes. It copies QuestMgr.quests[i].value to the i-th button, so
    /// quests needs at least as many entries as questScript.
    /// </summary>
    public void CheckValueNotify()
    {
        List<Quest> list = QuestMgr.Instance.quests;

        int count = ScriptMgr.Instance.questScript.Count;

        for( int i = 0 ; i < count ; i++ )
        {
            uis[i].Set( list[i].value );
        }

        // 체크 노티
        CheckNotify();

    }

    private void CheckNotify()
    {
        // The notify image is shown if at least one quest button reports IsComplete.
        bool b = uis.Exists( delegate ( QuestUI u ) {
            return u.IsComplete();
        });

        notify.enabled = b;
    }
}
