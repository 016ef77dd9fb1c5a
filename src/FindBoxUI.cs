using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The find box shown after fever: it shows the gold gathered in the in-game box, and its button
/// adds that gold to GameOption and empties the box.
/// </summary>
public class FindBoxUI : MonoBehaviour
{
    public Text goldStr;
    public Button btn;
    BigInteger gold;

    void Awake()
    {
        btn.onClick.AddListener(() => OnClicked());
    }

    void OnEnable()
    {
        gold = SingletonMonoBehaviour<GameMgr>.Instance.GetIngameInfo().gold;
        goldStr.text = gold.ToString();
    }

    void OnClicked()
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
        SingletonMonoBehaviour<GameOption>.Instance.AddGold(gold);
        SingletonMonoBehaviour<GameMgr>.Instance.FindBox();
        gameObject.SetActive(false);
    }
}
