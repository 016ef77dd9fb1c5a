/*
 * One tab button: a click plays the button sound and reports its id to the manager, and the
 * manager then calls Active or DeActive to tint this Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonOnOffArrUI : MonoBehaviour
{
    Image image;
    Button btn;
    int id;
    ButtonOnOffArrMgrUI mgrUI;

    Color color = Color.cyan;

    void Awake() 
    {
        image = GetComponent<Image>();
        btn = GetComponent<Button>();
        btn.onClick.AddListener(OnClicked);
    }

    public void Init( int _id, Color c, ButtonOnOffArrMgrUI _mgrUI )
    {
        id = _id;
        // Highlight tint used by Active; DeActive always resets the Image to white.
        color = c;
        mgrUI = _mgrUI;
    }

    public void DeActive()
    {
        image.color = Color.white;
    }

    public void Active()
    {
        image.color = color;
    }

    public void OnClicked()
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
        // mgrUI is set only by Init, so the manager must call Init before any click arrives.
        mgrUI.OnClicked( id );
    }
}
