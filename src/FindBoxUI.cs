using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The find box shown after fever: it shows the gold gathered in the in-game box, and its button
/// adds the gold the box holds at the click to GameOption and empties the box.
/// </summary>
public class FindBoxUI : MonoBehaviour
{
    public Text goldStr;
    public Button btn;
    void Awake()
    {
        btn.onClick.AddListener(() => OnClicked());
    }

    void OnEnable()
    {
        goldStr.text = SingletonMonoBehaviour<GameMgr>.Instance.GetIngameInfo().gold.ToString();
    }

    void OnClicked()
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
        SingletonMonoBehaviour<GameOption>.Instance.AddGold(SingletonMonoBehaviour<GameMgr>.Instance.GetIngameInfo().gold);
        SingletonMonoBehaviour<GameMgr>.Instance.FindBox();
        gameObject.SetActive(false);
    }
}
