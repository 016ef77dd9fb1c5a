/*
 * An ad-rewarded button for one buff: Init fills the icon and texts from its script, sets the lock
 * duration and PlayerPrefs key, and starts the inherited timer; Reward switches on that buff's
 * display.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdBuffBtnUI : PlayerPrefsTimer
{
    AdBuffScript script;
    AdBuffType type;
    public Image image;
    public Text nameStr;
    public Text exStr;
    public Text valueStr;

    protected override void Awake() 
    {
        base.Awake();
    }

    public void Init(AdBuffScript _script)
    {
        script = _script;
        image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.BUFF);
        nameStr.text = script.name;
        exStr.text = script.ex;
        valueStr.text = string.Format("x{0}", script.value.ToString("N1"));    
        type = script.type;
        time = Define.AD_BUFF_TIME;
        // AdBuffCollTimeUI reads the same "AdBuffType{type}" key, so the end time that LockTimerUI
        // stores here is what marks the buff as running there.
        str = string.Format("AdBuffType{0}", type);
        Init();
    }

    protected override void Reward()
    {
        SingletonMonoBehaviour<AdBuffCollTimeMgr>.Instance.Active( type );
    }
}
