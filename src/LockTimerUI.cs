/*
 * Cooldown lock for a button, kept across sessions as an end-time string in PlayerPrefs under key
 * str. Save writes now + lockTime, and Check reads it back, disabling the button and showing
 * timerObj. Update then refreshes the remaining seconds each frame until that time passes, when
 * CheckTime empties the key and re-enables the button. Owners can call Init and OnClicked directly
 * instead of relying on the listener added when connectBtn is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LockTimerUI : MonoBehaviour 
{
    Button btn;
    public Text time;
    bool isRunning;
    DateTime endTime;
    public string str;
    public GameObject timerObj;

    public float lockTime;
    public bool connectBtn = true;

    void Awake() 
    {
        btn = GetComponent<Button>();
        if (connectBtn)
            btn.onClick.AddListener(OnClicked);
    }

    public bool IsTimeCheck()
    {
        return isRunning;
    }

    public void Init( float _lockTime, string _str )
    {
        lockTime = _lockTime;
        str = _str;
        Check();
    }

    void OnEnable()
    {
        // Skipped until a key is known, because the first enable can come before any owner has
        // called Init.
        if (!string.IsNullOrEmpty(str)) Check();
    }

    public void Check()
    {
        string time =  PlayerPrefs.GetString(str);
        bool hasEndTime = !string.IsNullOrEmpty(time);

        // Check can run from an owner's Init before this object's Awake has cached the button, so
        // the button is fetched here if needed.
        if (btn == null) btn = GetComponent<Button>();

        btn.enabled = !hasEndTime;

        timerObj.SetActive( hasEndTime );

        if (hasEndTime)
        {
            endTime = DateTime.Parse(time);
            isRunning = true;
        }
    }

    public float GetRemainTime()
    {
        if (isRunning == false) return 0f;
        
        // Remaining seconds can be negative in the frame after the end time passes, before
        // CheckTime clears isRunning.
        return Convert.ToSingle((endTime - DateTime.Now).TotalSeconds);
    }

    void CheckTime()
    {
        TimeSpan t = endTime - DateTime.Now;
        // N0 rounds to whole seconds, so 90.4 s left displays as "90" followed by the unit suffix.
        this.time.text = t.TotalSeconds.ToString("N0");
        this.time.text += "초";
        if (t.TotalSeconds <= 0)
        {
            timerObj.SetActive(false);
            this.time.text = string.Empty;
            isRunning = false;
            // Emptying the key is what makes later Check calls, here and in AdBuffCollTimeUI,
            // treat the lock as over.
            PlayerPrefs.SetString(str, string.Empty);
            PlayerPrefs.Save();
            btn.enabled = true;
        }
    }

    void Update()
    {
        if (isRunning)
        {
            CheckTime();
        }
    }

    public void OnClicked()
    {
        btn.enabled = false;
        Save();
    }

    void Save()
    {
        timerObj.SetActive(true);
        DateTime dateTime = DateTime.Now.AddSeconds(lockTime);
        PlayerPrefs.SetString(str, dateTime.ToString());
        PlayerPrefs.Save();
        Check();
    }
}
