/*
 * Message popup: Set fills in its text, and its button hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpUI : MonoBehaviour 
{
    public Text str;
    public Button btn;
    void Awake() 
    {
        btn.onClick.AddListener( () => {
            OnClicked();
        });
    }

    void OnClicked()
    {
        gameObject.SetActive(false);
    }

    public void Set( string s )
    {
        str.text = s;
    }
}
