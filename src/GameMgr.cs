/*
 * Drives one game session. Start spawns the player from character pool 0 at playerPoint and asks
 * StageMgr to start; GameStart then marks the session running and starts every registered player
 * and NPC. Death reports are forwarded to StageMgr only while a session runs, and clearing follows
 * once StageMgr reports spawning finished. ReturnMain ends the session, then after 0.2 seconds
 * releases all pooled objects and loads the loading scene with main as the target. IngameInfo
 * keeps the session's gold as a BigInteger.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Numerics;

// 게임 진행을 관리
[System.Serializable]
public class GameMgr : SingletonMonoBehaviour<GameMgr>
{
    public Transform playerPoint;

    /// <summary>
    /// Filled through AddPlayer and AddNpc; GameStart and GameEnd act on every entry.
    /// </summary>
    [HideInInspector] public List<BaseCharacter> playerList;
    [HideInInspector] public List<BaseCharacter> npcList;

    [HideInInspector] Player player;

    bool isGaming;
    IngameInfo ingameinfo;

    void Awake()
    {
        ingameinfo = new IngameInfo();
    }

    void Start()
    {
        SpawnChar();

        GameReady();
    }

    public void SetProj(int index)
    {
        SingletonMonoBehaviour<GameOption>.Instance.SetProj(index);
        player.SetProj();
    }

    void SpawnChar()
    {
        var playerScriptIndex = 0;
        var charPool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.charList[playerScriptIndex];
        var pObj = charPool.GetObject();

        player = pObj.GetComponent<Player>();

        player.position = playerPoint.position;
        player.scriptIndex = playerScriptIndex;
        player.Initialize();
    }

    void GameReady()
    {
        SingletonMonoBehaviour<StageMgr>.Instance.GameStart();
    }

    // 게임 시작
    public void GameStart()
    {
        isGaming = true;
        playerList.ForEach(p => p.GameStart());
        npcList.ForEach(p => p.GameStart());
    }

    public bool IsGaming()
    {
        return isGaming;
    }
  
    // 클리어 후 기타 처리
    public void StageClear()
    {
        SingletonMonoBehaviour<StageMgr>.Instance.Clear();
    }

    // 스테이지 메인 화면으로 나가기
    public void ReturnMain()
    {
        GameEnd();

        // Called even when GameEnd returned early because no session was running.
        SingletonMonoBehaviour<StageMgr>.Instance.GameEnd();

        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();

        Invoke("Release", 0.2f);
    }

    void Release()
    {
        SingletonMonoBehaviour<ObjectPoolMgr>.Instance.ReleaseAll();

        SingletonMonoBehaviour<GameOption>.Instance.SetLoad("main");
        SceneManager.LoadScene("loading");
    }

    public void GameEnd()
    {
        // Repeated calls return here, so characters are ended once per session.
        if (isGaming == false)
        {
            return;
        }

        // Time.timeScale is global, so it is restored to 1 to keep a changed game speed from
        // carrying over.
        Time.timeScale = 1f;

        isGaming = false;

        playerList.ForEach(p => p.GameEnd());
        npcList.ForEach(p => p.GameEnd());

        SingletonMonoBehaviour<StageMgr>.Instance.GameEnd();
    }


    public void FindBox()
    {
        ingameinfo.gold = 0;
    }

    public void AddIngameInfoGold(BigInteger gold)
    {
        // Integer division halves the amount and drops any remainder: 7 adds 3.
        gold = gold / 2;

        ingameinfo.gold += gold;
    }

    public IngameInfo GetIngameInfo()
    {
        return ingameinfo;
    }

    public Player GetPlayer()
    {
        return player;
    }

    public void AddPlayer(BaseCharacter player)
    {
        playerList.Add(player);
    }

    public void AddNpc(BaseCharacter npc)
    {
        npcList.Add(npc);
        SingletonMonoBehaviour<StageMgr>.Instance.AddNpc(npc);
    }

    public void PlayerDie(BaseCharacter player)
    {
        if (isGaming == false)
        {
            return;
        }

        var item = playerList.Find(n => n.uniqueId == player.uniqueId);
        // The Unity object check is false for null, so a missing player is only logged; StageMgr
        // is told either way.
        if (item)
        {
        }
        else
        {
            Debug.Log("Find Not player id : " + player.uniqueId);
        }

        SingletonMonoBehaviour<StageMgr>.Instance.PlayerDie(player);
    }

    public void NpcDie(BaseCharacter npc)
    {
        if (isGaming == false)
        {
            return;
        }

        var item = npcList.Find(n => n.uniqueId == npc.uniqueId);
        // Only a listed NPC is reported to StageMgr and removed; the clear check below runs
        // regardless.
        if (item)
        {
            SingletonMonoBehaviour<StageMgr>.Instance.NpcDie(npc);
            npcList.Remove(item);
        }
        else
        {
            Debug.Log("Find Not Npc id : " + npc.uniqueId);
        }

        if (SingletonMonoBehaviour<StageMgr>.Instance.IsEndSpawn())
        {
            StageClear();
        }
    }

    public void BossDie(BaseCharacter npc)
    {
        if (isGaming == false)
        {
            return;
        }

        SingletonMonoBehaviour<StageMgr>.Instance.BossDie(npc);
    }
}
public class IngameInfo
{
    public BigInteger gold;

    public IngameInfo()
    {
        gold = new BigInteger(0);
    }
}
