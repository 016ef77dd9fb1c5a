/*
 * Shows the inventory how-to panel only on the first visit, recorded by storing "COMPLETE" under
 * the HT_INVEN preference.
 */
using UnityEngine;

public class InvenSceneMgr : MonoBehaviour {

    public GameObject howToPanel;
    private void Awake()
    {
        string str = PlayerPrefs.GetString("HT_INVEN");

        if(string.IsNullOrEmpty(str))
        {
            howToPanel.SetActive(true);

            PlayerPrefs.SetString("HT_INVEN", "COMPLETE");
            PlayerPrefs.Save();
        }
    }
}
