/*
 * Defeat screen: shows the score with the added amount in red, and its button resets the game mode
 * to NORMAL and loads the "main" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class DefeatUI : MonoBehaviour {
    public Button btn;

    public Text scoreStr;
    void Awake()
    {
        btn.onClick.AddListener( delegate { OnClicked(); } );
    }

    void OnClicked()
    {
        GameOption.Instance.mode = GameModeType.NORMAL;
        Main.Instance.LoadingScene( "main" );

    }

    public void SetScore(int curr , int add )
    {
        scoreStr.text = string.Format( "{0}<color=#ff0000>({1})</color>" , curr , add );
    }
}
