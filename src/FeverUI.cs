/*
 * Fever gauge: each touch fills the bar until Define.MAX_FEVER. A timed fever then raises the
 * player's attack speed and critical chance by 100, shakes the camera and drains the bar over
 * MAX_FEVER_TIME. Afterward it undoes both bonuses, resets the count and asks UImgr to show the
 * find box. Init must supply the player before the first fever.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FeverUI : SingletonMonoBehaviour<FeverUI>
{
    public Image image;
    public Text countStr;
    public GameObject fever;

    int count;
    float max;

    bool isFever;

    Player player;

    void Awake()
    {
        max = Define.MAX_FEVER;
        countStr.text = string.Format("{0} / {1}", count, max);
        // max is a float, so this divides in floating point; count 3 with max 10 gives 0.3.
        image.fillAmount = count / max;
    }

    public void OnTouch()
    {
        // Touches are ignored while fever runs, so the count cannot rise during it.
        if (isFever)
        {
            return;
        }

        count += 1;
        countStr.text = string.Format("{0} / {1}", count, max);
        image.fillAmount = count / max;

        if (count >= max)
        {
            Fever();
        }
    }

    void Fever()
    {
        isFever = true;
        StartCoroutine("StartFever");
    }

    IEnumerator StartFever()
    {
        fever.SetActive(true);
        player.AddAttSpd(Define.MAX_FEVER_ADD_SPD);
        player.AddCriChance(100f);
        Camera.main.GetComponent<ShakePosition>().Shake(5f);

        var time = Define.MAX_FEVER_TIME;
        float maxTime = Define.MAX_FEVER_TIME;
        while (true)
        {
            time -= Time.deltaTime;
            image.fillAmount = time / maxTime;
            if (time <= 0f)
            {
                break;
            }
            yield return null;
        }
        isFever = false;
        count = 0;
        countStr.text = string.Format("{0} / {1}", count, max);
        image.fillAmount = 0f;
        fever.SetActive(false);
        player.AddAttSpd(-Define.MAX_FEVER_ADD_SPD);
        player.AddCriChance(-100f);

        SingletonMonoBehaviour<UImgr>.Instance.ActiveFindBox();
    }

    public void Init(Player _player)
    {
        player = _player;
    }
}
