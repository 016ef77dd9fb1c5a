/*
 * One quest row. It shows the name, the progress "value / goal", the reward text and the image,
 * and enables its button once the goal is reached. A click claims every full multiple of the goal
 * at once, subtracts the same amount from QuestMgr, and grants the reward that many times.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestUI : MonoBehaviour
{

    public Text title;

    public Text valueStr;

    public Image validImage;

    public Image questImage;

    public Text reward;

    public Text imageReward;

    QuestScript script;

    /// <summary>
    /// The progress copy last pushed by Set; goal is script.value.
    /// </summary>
    int value;

    /// <summary>
    /// List index from QuestMgrUI, cast to QuestType when subtracting, so the quest order must
    /// match the QuestType values.
    /// </summary>
    int id;

    public Button btn;

    void Awake()
    {
        btn.onClick.AddListener( delegate {
            OnClicked();
        });
    }

    public bool IsComplete()
    {
        return value >= script.value;
    }

    public void Init( int _id , QuestScript _script )
    {
        script = _script;
        title.text = script.name;

        id = _id;

        questImage.sprite = ScriptMgr.Instance.GetSprite( script.questImage , SpritesType.QUEST );

        // rewardName is used as a format string with the reward amount as {0}.
        reward.text = string.Format( script.rewardName , script.reward );


        imageReward.text = string.Format( "x{0}" , script.reward );

        SetValue();

    }

    public void Set( int _value )
    {
        value = _value;

        SetValue();
    }

    void OnClicked()
    {
        if( value < script.value )
            return;

        AudioMgr.Instance.EffectPlay( "coin" );

		// Example: value 25 and a goal of 10 loop twice, leaving value 5 and count 2, so a GOLD
		// reward is granted as reward * 2.
		int count = 0;
        do
        {
            value -= script.value;
			count++;

            QuestMgr.Instance.Subtract( (QuestType) id , script.value );
        }
        while( value >= script.value );

        switch( script.type )
        {
            case RewardType.GOLD:
                GameOption.Instance.AddGold( script.reward * count );
                break;
            case RewardType.POTION:
                PotionMgr.Instance.AllAdd( script.reward * count);
                break;
            case RewardType.RAND_POTION:
                // Random potions are rolled once per claimed multiple, unlike GOLD and POTION,
                // which are multiplied.
                for(int i=0;i<count;i++)
                    PotionMgr.Instance.RandAdd( script.reward );
                break;
        }

        SetValue();

    }

    private void CheckBtn()
    {
        bool isBelowGoal = value < script.value;

        validImage.enabled = !isBelowGoal;
        // Disabling the Button component stops clicks while keeping the button visible.
        btn.enabled = !isBelowGoal;

    }

    private void SetValue()
    {
        valueStr.text = value.ToString() + " / " + script.value;

        CheckBtn();
    }

}
