/*
 * Ranking panel: each time it is enabled it hides its rows, requests the ranking, and fills
 * reusable rows with at most the first 20 entries. It then shows the local player's own entry,
 * matched by name, in a separate row.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class RankingMgrUI : MonoBehaviour
{

    public RankingUI myRank;

    public Transform parent;
    /// <summary>
    /// Rows are created on demand and reused across openings, never destroyed.
    /// </summary>
    List<RankingUI> uis = new List<RankingUI>();
    int max = 20;
    private void OnEnable()
    {
        uis.ForEach( u => u.gameObject.SetActive( false ) );
        // The failure callback passes an empty list, so both outcomes go through UpdateList, and
        // failure ends in the error message.
        GetRankingList.Instance.GetRanking( () => UpdateList( GetRankingList.Instance.GetReadyList() ) , () => UpdateList( new List<RankingListInfo>() ) );
    }

    private void UpdateList(List<RankingListInfo> list)
    {
        // On an empty list, all rows stay hidden and myRank keeps its previous content.
        if( list.Count <= 0 )
        {
            UImgr.Instance.ShowEx( "리스트를 불러오지 못했습니다" );
            return;
        }
        int index = 0;
        for(int i=0;i<list.Count;i++)
        {
            if( i >= uis.Count )
            {
                GameObject go = Resource.Instance.Instantiate( "UI/RankList" );

                go.transform.SetParent( parent , false );

                RankingUI ui = go.GetComponent<RankingUI>();
                uis.Add( ui );
            }

            RankingListInfo info = list[i];
            uis[i].gameObject.SetActive( true );

            string str = string.Format( "{0} 점" , info.score );

            uis[i].Init( info.id , str , i );
            index++;

            // Stops after max rows; rows created earlier beyond the new count stay hidden from
            // OnEnable.
            if( index >= max )
                break;
        }

        // The search covers the whole list, so the player's own rank can be shown even when it is
        // beyond the top 20; if no name matches, myRank is left unchanged.
        string id = GSGSLoginMgr.Instance.GetNameGPGS();

        for( int i = 0 ; i < list.Count ; i++)
        {
            RankingListInfo info = list[i];
            if( info.id == id )
            {
                string str = string.Format( "{0} 점" , info.score );
                myRank.Init( id , str , i );
                break;
            }
        }
    }
}
