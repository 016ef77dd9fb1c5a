using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game mode of the "main" and "pvp" scenes. NORMAL: one target from npc pool 0 stands at
/// npcPoint and the next one comes when it dies; every adNpcTerm seconds an ad npc may fly in from
/// adNpcPoint (adNpcPer percent plus the player's adNpcTime), the kicks' target until it leaves.
/// PVP: the opponent is a ranking entry other than the player; the battle ends at 0 HP or after
/// Define.MAX_PVP_TIME seconds, when the higher HP share wins, and the score (PlayerPrefs
/// "PVP_SCORE") moves by Define.MAX_PVP_TERM.
/// </summary>
public class StageMgr : BaseGameMode
{
    public Transform[] sumPoints;
    // Stage bounds (min, max) for projectiles that spawn inside the stage.
    public Vector2 xPosition;
    public Vector2 yPosition;
    public Transform npcPoint;
    public Transform adNpcPoint;
    public float adNpcTerm = 10f;
    public float adNpcPer = 30f;

    Player player;
    Npc pvpNpc;
    AdNpc adNpc;
    bool isEnd;
    int score;

    /// <summary>
    /// Scene changes through Main.LoadingScene keep the pools' objects in use, so whatever the last
    /// scene left running (player, targets, helpers, shots) goes back to the pools first.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        SingletonMonoBehaviour<ObjectPoolMgr>.Instance.ReleaseAll();
    }

    protected override void Init()
    {
        mode = SingletonMonoBehaviour<GameOption>.Instance.mode;
    }

    /// <summary>
    /// GameMgr has spawned the player before this; it joins the lists, the targets spawn, then
    /// GameMgr starts everyone.
    /// </summary>
    public override void GameStart()
    {
        base.GameStart();
        GameMgr gm = SingletonMonoBehaviour<GameMgr>.Instance;
        gm.playerList = new List<BaseCharacter>();
        gm.npcList = new List<BaseCharacter>();
        player = gm.GetPlayer();
        player.uniqueId = idPool.Get();
        player.targetList = gm.npcList;
        gm.AddPlayer(player);

        if (mode == GameModeType.PVP)
        {
            StartPvP();
        }
        else
        {
            SpawnNpc();
            InvokeRepeating("CheckAdNpc", adNpcTerm, adNpcTerm);
        }
        gm.GameStart();
    }

    Npc SpawnNpc()
    {
        Npc npc = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.GetNpc(0).GetObject().GetComponent<Npc>();
        npc.position = npcPoint.position;
        npc.uniqueId = idPool.Get();
        npc.Initialize();
        SingletonMonoBehaviour<GameMgr>.Instance.AddNpc(npc);
        return npc;
    }

    public override void NpcDie(BaseCharacter npc)
    {
        if (mode == GameModeType.NORMAL)
        {
            SpawnNpc();
        }
    }

    void CheckAdNpc()
    {
        List<CharScript> list = Singleton<ScriptMgr>.Instance.adNpcScript;
        if (adNpc != null || !Util.Rand(adNpcPer + player.info.adNpcTime))
        {
            return;
        }
        int index = Util.Rand(0, list.Count);
        AdNpc npc = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.GetAdNpc(index).GetObject().GetComponent<AdNpc>();
        npc.position = adNpcPoint.position;
        npc.uniqueId = idPool.Get();
        npc.Initialize();
        // First in the targets while it flies, so kicks go to it.
        SingletonMonoBehaviour<GameMgr>.Instance.npcList.Insert(0, npc);
        adNpc = npc;
    }

    public override void AdNpcDie()
    {
        SingletonMonoBehaviour<GameMgr>.Instance.npcList.Remove(adNpc);
        adNpc = null;
    }

    void StartPvP()
    {
        string id = SingletonMonoBehaviour<GSGSLoginMgr>.Instance.GetNameGPGS();
        GetRankingList ranking = SingletonMonoBehaviour<GetRankingList>.Instance;
        List<RankingListInfo> list = ranking.GetReadyList().FindAll(r => r.id != id);
        RankingListInfo other = list.Count > 0 ? list[Util.Rand(0, list.Count)]
            : new RankingListInfo { nick = "???", currProj = SingletonMonoBehaviour<GameOption>.Instance.currProj, equips = string.Empty };

        pvpNpc = SpawnNpc();
        pvpNpc.SetPvP(other);

        score = PlayerPrefs.GetInt("PVP_SCORE", ranking.myInfo != null ? ranking.myInfo.score : 0);
        UImgr ui = SingletonMonoBehaviour<UImgr>.Instance;
        ui.SetPvPName(PlayerPrefs.GetString("NICK"), other.nick);
        ui.SetPvPScore(score, other.score);
        ui.SetHpPlayer(player.currHp, player.maxHp);
        ui.SetHpPvP(pvpNpc.currHp, pvpNpc.maxHp);

        Invoke("PvPTimeOut", Define.MAX_PVP_TIME);
    }

    void PvPTimeOut()
    {
        PvPEnd(player.hpRate > pvpNpc.hpRate);
    }

    /// <summary>
    /// The opponent's death ends the PvP round through GameMgr's stage clear.
    /// </summary>
    public override bool IsEndSpawn()
    {
        return mode == GameModeType.PVP;
    }

    public override void Clear()
    {
        if (mode == GameModeType.PVP)
        {
            PvPEnd(true);
            return;
        }
        base.Clear();
    }

    public override void Failed()
    {
        if (mode == GameModeType.PVP)
        {
            PvPEnd(false);
            return;
        }
        base.Failed();
    }

    void PvPEnd(bool isWin)
    {
        if (isEnd)
        {
            return;
        }
        isEnd = true;

        int add = isWin ? Define.MAX_PVP_TERM : -Define.MAX_PVP_TERM;
        score += add;
        PlayerPrefs.SetInt("PVP_SCORE", score);
        PlayerPrefs.Save();
        SingletonMonoBehaviour<UpdateDB>.Instance.RefreshScore(score);

        SingletonMonoBehaviour<GameMgr>.Instance.GameEnd();

        if (isWin)
        {
            SingletonMonoBehaviour<UImgr>.Instance.ShowVictory(score, add);
        }
        else
        {
            SingletonMonoBehaviour<UImgr>.Instance.ShowDefeat(score, add);
        }
    }
}
