/*
 * Shows one buff's current multiplier and whether it is running, based on an end time stored in
 * PlayerPrefs under "AdBuffType{type}". Init loads the script and calls Check, which switches
 * value to the buff value when a stored time exists. Update then polls until that time passes, and
 * EndTime restores the basic value. Get exposes value through AdBuffCollTimeMgr, and Active
 * re-reads the stored time after an ad reward.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AdBuffCollTimeUI : MonoBehaviour 
{
    public Image closeImage;
    /// <summary>
    /// Multiplier currently in effect: script.basicValue when idle, buffvalue while the stored end
    /// time lies ahead.
    /// </summary>
    float value = 0;
    float buffvalue = 0;
    bool isRunning;
    DateTime lastDateTime;
    public string str;
    private AdBuffScript script;
    public Image image;
    public Text valueStr;

    Button btn;
    bool isClicked;
    void Awake() 
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener( () =>
        {
            OnClicked();
        });
    }

    void OnClicked()
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
        // Clicking flips between showing the basic value and the buff value, whatever the timer
        // state; the multiplier in force (value) does not change.
        isClicked = !isClicked;
        float shown = isClicked ? script.basicValue : script.value;
        valueStr.text = string.Format("x{0}", shown.ToString("N1"));  
    }

    public float Get()
    {
        return value;
    }

    public void Init( AdBuffScript _script )
    {
        script = _script;
        image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.BUFF);
        buffvalue = script.value;
        value = script.basicValue;
        str = string.Format("AdBuffType{0}", script.type);
        Check();
        valueStr.text = string.Format("x{0}", value.ToString("N1"));   
    }

    void Check()
    {
        // An absent or empty string means no buff is active; LockTimerUI writes this key through
        // AdBuffBtnUI, which uses the same format.
        string time =  PlayerPrefs.GetString(str);
        bool hasEndTime = !string.IsNullOrEmpty(time);

        if (hasEndTime)
        {
            lastDateTime = DateTime.Parse(time);
            isRunning = true;
            value = buffvalue;
        }

        // The close overlay is visible exactly when no end time is stored.
        closeImage.enabled = !hasEndTime;
        valueStr.text = string.Format("x{0}", value.ToString("N1"));
    }

    void CheckTime()
    {
        // Zero or negative remaining time means the stored end time has passed.
        TimeSpan t = lastDateTime - DateTime.Now;
        if (t.TotalSeconds <= 0)
        {
            EndTime();
        }
    }

    public void EndTime()
    {
        // The stored key is left as is here; LockTimerUI empties it when its own timer for the
        // same key expires.
        isRunning = false;
        closeImage.enabled = true;
        value = script.basicValue;
        valueStr.text = string.Format("x{0}", value.ToString("N1"));
    }

    void Update()
    {
        if (isRunning)
        {
            CheckTime();
        }
    }

    public void Active()
    {
        closeImage.enabled = false;
        Check();
    }
}
