/*
 * Free gold button with a cooldown: Awake sets up the child LockTimerUI with a 900-second lock
 * under key str, and a click disables the button, starts that lock, and pays the reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeGoldTimerUI : MonoBehaviour 
{   
    public string str;
    public RewardType type;
    public Text goldStr;
    public int gold;
    protected float time = 900f;

    Button btn;
    LockTimerUI timerUI;

    void Awake() 
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener( () =>{
            OnClicked();
        });
        timerUI = GetComponentInChildren<LockTimerUI>();
        timerUI.Init( time, str );
    }

    void OnClicked()
    {
        btn.enabled = false;
        SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("coin");
        timerUI.OnClicked();
        // Only the GOLD type pays anything; any other type locks the button without giving a
        // reward.
        Reward();
    }

	void Reward() {
        switch (type)
        {
            case RewardType.GOLD:
                SingletonMonoBehaviour<GameOption>.Instance.AddGold(gold);
                SingletonMonoBehaviour<UImgr>.Instance.ShowEx( string.Format("골드 +{0}", gold), Color.yellow );
                break;
        }
	}

}
