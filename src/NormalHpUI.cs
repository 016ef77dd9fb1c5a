using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An HP bar of the PvP screen: the image fills by curr / max; the text reads "curr / max".
/// </summary>
public class NormalHpUI : MonoBehaviour
{
    public Image image;
    public Text hpStr;

    public void Set(float curr, float max)
    {
        image.fillAmount = curr / max;
        hpStr.text = string.Format("{0} / {1}", curr.ToString("N0"), max.ToString("N0"));
    }
}
