using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An HP bar of the PvP screen: the image fills by curr / max; the text, if set, reads "curr / max".
/// </summary>
public class NormalHpUI : MonoBehaviour
{
    public Image image;
    public Text hpStr;

    public void Set(float curr, float max)
    {
        image.fillAmount = max > 0f ? curr / max : 0f;
        if (hpStr != null)
        {
            hpStr.text = string.Format("{0} / {1}", curr.ToString("N0"), max.ToString("N0"));
        }
    }
}
