using UnityEngine;

/// <summary>
/// The ad npc (adNpcScript) that StageMgr sends across the stage now and then. It moves sideways
/// until AdNpcDieTrigger removes it; kicked to 0 HP it first drops, by the player's chances, a
/// diamond (diaPer) and potions (potionPerA/B/C).
/// </summary>
public class AdNpc : BaseCharacter
{
    public override void ScriptInit()
    {
        SetScript(Singleton<ScriptMgr>.Instance.adNpcScript[scriptIndex]);
    }

    /// <summary>
    /// position must be set first: it flies toward the other side of the screen.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
        SetCharType(CharType.ENEMY);
        viewDir = position.x > 0f ? Vector3.left : Vector3.right;
        ChangeState(CharState.MOVE);
    }

    public override void OnDie()
    {
        bool isKilled = currHp <= 0f;
        base.OnDie();
        if (isKilled)
        {
            Reward();
        }
        SingletonMonoBehaviour<StageMgr>.Instance.AdNpcDie();
        DieToIdleAni();
    }

    void Reward()
    {
        Player player = SingletonMonoBehaviour<GameMgr>.Instance.GetPlayer();
        EffectMgr eff = SingletonMonoBehaviour<EffectMgr>.Instance;
        if (Util.Rand(player.info.diaPer))
        {
            Util.GetReward(1, RewardType.DIA);
            eff.LaunchItemDrop(Util.GetRewardImage(RewardType.DIA), position);
        }
        float[] per = { player.info.potionPerA, player.info.potionPerB, player.info.potionPerC };
        for (int i = 0; i < per.Length; i++)
        {
            if (Util.Rand(per[i]))
            {
                Singleton<PotionMgr>.Instance.Add(i, 1);
                eff.LaunchItemDrop(Util.GetPotionImage(i), position);
            }
        }
    }

    protected override void ReleasePoolMgr()
    {
        SingletonMonoBehaviour<ObjectPoolMgr>.Instance.adNpcList[scriptIndex].ReleaseObject(gameObject);
    }
}
