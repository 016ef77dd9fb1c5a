/*
 * Shows the names and scores of a PvP match. In both methods, p is the player's side and n is the
 * opponent's side.
 */
using UnityEngine;
using UnityEngine.UI;

public class PvPGameUI : MonoBehaviour
{
    public Text playerStr = null;
    public Text npcStr = null;
    public Text myScoreStr = null;
    public Text npcScoreStr = null;

    public void SetName(string p, string n)
    {
        playerStr.text = p;
        npcStr.text = n;
    }

    public void SetScore(int p, int n)
    {
        myScoreStr.text = p.ToString();
        npcScoreStr.text = n.ToString();
    }
}
