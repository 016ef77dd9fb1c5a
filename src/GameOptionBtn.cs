/*
 * Quits the application through Application.Quit.
 */
using DG.Tweening;
using UnityEngine;
public class GameOptionBtn : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
    }
}
