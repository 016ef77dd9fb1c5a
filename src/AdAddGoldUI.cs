/*
 * Displays a gold amount and wires the OK and Cancel buttons so each ends by invoking the caller's
 * callback; Cancel also hides this object before doing so.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AdAddGoldUI : MonoBehaviour
{
    public Text goldStr;
    int gold;
    public Button okBtn;
    public Button cancelBtn;

    void OnClicked() 
    {
    }

    public void Show( int _gold, Action clicked ) 
    {
        gold = _gold;
        goldStr.text = gold.ToCalcValue();
        okBtn.onClick.AddListener( () => {
            OnClicked();
            clicked();
        });

        cancelBtn.onClick.AddListener( () => {
            gameObject.SetActive(false);
            clicked();
        });
    }
}
