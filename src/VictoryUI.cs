/*
 * Victory screen: each time it is enabled it draws a random reward entry and amount, shows them,
 * and grants them at once. Its button may show an interstitial ad and then returns to the NORMAL
 * mode and the "main" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class VictoryUI : MonoBehaviour {


    public Button btn;

    public Image image;

    public Text valueStr;

    int value;

    public Text scoreStr;
    // Use this for initialization
    void Awake () {
        btn.onClick.AddListener( delegate { OnClicked(); } ); 
    }

    private void OnEnable()
    {

        List<RewardScript> list = ScriptMgr.Instance.RewardScript;
        int index =  Util.Rand( 0 , list.Count );


        RewardScript script = list[index];

        image.sprite = Util.GetRewardImage( script.type );

        // The amount is drawn between the entry's min and max + 1.
        value = Util.Rand( script.min , script.max + 1 );

        valueStr.text = string.Format( "x{0}" , value );
        // The reward is granted when the panel appears, not on click, so enabling the panel again
        // grants another reward.
        Util.GetReward( value , script.type );
         
        // Call Reward System
    }

    void OnClicked()
    {
		// Util.Rand(30f) decides whether the interstitial ad is shown before leaving.
		if (Util.Rand( 30f ))
			AdmobInterstitialScript.Instance.Show ();

        GameOption.Instance.mode = GameModeType.NORMAL;

        Main.Instance.LoadingScene( "main" );

    }

    public void SetScore(int curr , int add )
    {
        // Same layout as the defeat screen, with the added score in green.
        scoreStr.text = string.Format( "{0}<color=#00ff00>({1})</color>" , curr , add );
    }
}
