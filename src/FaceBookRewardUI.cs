/*
 * One-time reward button: a click grants gold or potions depending on type, opens url, and stores
 * a PlayerPrefs flag. Once that flag is stored, the button hides itself on every later Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class FaceBookRewardUI : MonoBehaviour 
{
    public string url;
    public Button btn;
    public RewardType type;
    public int gold;
    void Awake() 
    {
        // Any non-empty stored value counts as already claimed.
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("FACE_BOOK_REWARD")))
            gameObject.SetActive(false);
        btn.onClick.AddListener( () => {
            OnClicked();
        });
    }

    void OnClicked()
    {
        switch (type)
        {
            case RewardType.GOLD:
                SingletonMonoBehaviour<GameOption>.Instance.AddGold(gold);
                break;

            case RewardType.POTION:
                // The same gold field sets the potion count when type is POTION.
                Singleton<PotionMgr>.Instance.AllAdd(gold);
                break;
        }
        Application.OpenURL(url);
        PlayerPrefs.SetString("FACE_BOOK_REWARD", "COMPLETE");
        PlayerPrefs.Save();
        gameObject.SetActive(false);
    }
}
