/*
 * Base class for ad-rewarded buttons with a cooldown. A click disables the button and shows a
 * rewarded ad. On success it plays a sound, counts a watch-ad quest, starts the child LockTimerUI,
 * and calls the subclass's Reward; on failure it re-enables the button and shows a message.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class PlayerPrefsTimer : MonoBehaviour 
{
    Button btn;
    LockTimerUI timerUI;
    public string str;
    protected float time = Define.AD_TIME;

    protected abstract void Reward();
    public bool isAwakeInit = true;

    protected virtual void Awake() 
    {
        btn = GetComponentInChildren<Button>();
        btn.onClick.AddListener( () =>{
            OnClicked();
        });
        timerUI = GetComponentInChildren<LockTimerUI>();
        // When isAwakeInit is off, Init must be called once time and str have been set, as
        // AdBuffBtnUI.Init does.
        if (isAwakeInit)
            timerUI.Init( time, str );
    }

    public void Init()
    {
        timerUI.Init( time, str );
    }

    public void OnClicked()
    {
        btn.enabled = false;
        SingletonMonoBehaviour<UnityAdsRewarded>.Instance.OnShowAds(() => {
            SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("coin");
            Singleton<QuestMgr>.Instance.Add(QuestType.WATCH_AD);
            timerUI.OnClicked();
            Reward();
        }, () =>
        {    
            btn.enabled = true;
            SingletonMonoBehaviour<UImgr>.Instance.ShowEx("광고가 제대로 완료되지 않았습니다");
        });
    }
}
