/*
 * PvP entry button. It refuses entry when no tickets remain. It opens the regist panel when no
 * "REGIST" value is saved. Otherwise it asks GetRankingList for an opponent and starts the match
 * through a callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class PvPEnterUI : MonoBehaviour
{
    private Button btn = null;
    public GameObject regist = null;
    private bool isRegist = false;

    private void Awake()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(() => OnClicked());
    }

    private void OnClicked()
    {
        int ticket = SingletonMonoBehaviour<GameOption>.Instance.battleEnter;
        if (ticket <= 0)
        {
            SingletonMonoBehaviour<UImgr>.Instance.ShowEx("티켓이 부족합니다");
            return;
        }
        string registValue = PlayerPrefs.GetString("REGIST");
        // A missing or empty saved string counts as not registered.
        isRegist = string.IsNullOrEmpty(registValue) == false;
        if (isRegist)
            SingletonMonoBehaviour<GetRankingList>.Instance.GetRanking(
              ()=>
              {
                  // The ticket is taken only in the success callback, after the scene load has
                  // started, so a failed opponent lookup costs no ticket.
                  SingletonMonoBehaviour<GameOption>.Instance.mode = GameModeType.PVP;
                  SingletonMonoBehaviour<Main>.Instance.LoadingScene("pvp");
                  SingletonMonoBehaviour<GameOption>.Instance.AddBattleEnter(-1);
              },
              () => SingletonMonoBehaviour<UImgr>.Instance.ShowEx("대상을 찾지 못했습니다")
            );
        else
            regist.SetActive(true);
    }
}
