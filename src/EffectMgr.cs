/*
 * Singleton entry point for spawning pooled effects. Every public launch method first checks the
 * effect option and returns when it is off; otherwise it takes an instance from the ObjectPoolMgr
 * pool for the index and calls the matching Effect.Initialize overload. Effects launched for a
 * BaseCharacter are also kept in ownerEffList, so ReleaseEff can release them by owner and effect
 * index. Effect.ReleaseObject removes them again through RemoveOwnerEff.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectMgr : SingletonMonoBehaviour<EffectMgr>
{
    List<Effect> ownerEffList = new List<Effect>();

    public void Init()
    {
        ownerEffList.Clear();
    }
    public void ReleaseEff(int index, BaseCharacter owner)
    {
        // Negative indexes release nothing.
        if (index < 0)
        {
            return;
        }

        // i only advances on a mismatch. Releasing an owned effect removes it from this list
        // through RemoveOwnerEff, shifting the next item into slot i, so advancing then would skip
        // it.
        for (int i = 0; i < ownerEffList.Count;)
        {
            var item = ownerEffList[i];

            if (item.owner == owner && item.script.index == index)
            {
                item.ReleaseObject();
            }
            else
            {
                ++i;
            }
        }
    }

    public void RemoveOwnerEff(Effect eff)
    {
        ownerEffList.Remove(eff);
    }

    Effect CreateEffect(int index)
    {
        var effPool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.effectList[index];

        var eObj = effPool.GetObject();
        return eObj.GetComponent<Effect>();
    }

    public void LaunchAttText(Transform parent, string str, Color color, bool cri = false)
    {
        if (!SingletonMonoBehaviour<GameOption>.Instance.IsEffOn())
        {
            return;
        }

        var eff = CreateEffect(EffDefine.ATT_TEXT);
        eff.Initialize(parent);
        var attText = eff.GetComponent<DamageTextUI>();
        attText.Set(str, color, cri);
    }

    public void Launch(int index, Transform parent)
    {
        if (!SingletonMonoBehaviour<GameOption>.Instance.IsEffOn())
        {
            return;
        }

        var eff = CreateEffect(index);
        eff.Initialize(parent);
    }
    public void Launch(int index, BaseCharacter owner, float time)
    {
        if (!SingletonMonoBehaviour<GameOption>.Instance.IsEffOn())
        {
            return;
        }

        var eff = CreateEffect(index);
        // Set before Initialize so that, when positive, the given time replaces script.life as the
        // lifetime.
        eff.time = time;
        eff.Initialize(owner);
        ownerEffList.Add(eff);
    }
    public void Launch(int index, BaseCharacter owner)
    {
        if (!SingletonMonoBehaviour<GameOption>.Instance.IsEffOn())
        {
            return;
        }

        var eff = CreateEffect(index);
        eff.Initialize(owner);
        ownerEffList.Add(eff);
    }
    public void Launch(int index, Vector3 position, Quaternion rotation)
    {
        if (!SingletonMonoBehaviour<GameOption>.Instance.IsEffOn())
        {
            return;
        }

        var eff = CreateEffect(index);
        eff.Initialize(position, rotation);
    }
    public void Launch(int index, Vector3 position)
    {
        if (!SingletonMonoBehaviour<GameOption>.Instance.IsEffOn())
        {
            return;
        }

        var eff = CreateEffect(index);
        eff.Initialize(position);
    }

    public void LaunchScreenToWorld(int index, Vector3 position)
    {
        if (!SingletonMonoBehaviour<GameOption>.Instance.IsEffOn())
        {
            return;
        }

        var eff = CreateEffect(index);
        // ScreenToWorldPoint uses the incoming z as the distance from the camera; the result's z
        // is then forced to 0 so the effect lies on the z = 0 plane.
        position = Camera.main.ScreenToWorldPoint(position);
        position.z = 0f;
        eff.Initialize(position);
    }

    public void LaunchDropGold(Vector3 position, System.Action func, RewardType type)
    {
        if (!SingletonMonoBehaviour<GameOption>.Instance.IsEffOn())
        {
            // The callback still runs with effects off, so the reward completes without the flying
            // animation.
            func();
            return;
        }

        var eff = CreateEffect(EffDefine.DROP_GOLD);
        eff.Initialize(position);
        var dropGold = eff.GetComponent<EffectDropGold>();
        dropGold.Init(position, type, func);
    }

    public void LaunchCollect(Vector3 position, System.Action func, RewardType type)
    {
        if (!SingletonMonoBehaviour<GameOption>.Instance.IsEffOn())
        {
            func();
            return;
        }

        // Uses the same DROP_GOLD pool as LaunchDropGold but drives it with
        // MyCollectingEffectController instead.
        var eff = CreateEffect(EffDefine.DROP_GOLD);
        eff.Initialize(position);
        var collect = eff.GetComponent<MyCollectingEffectController>();
        collect.Init(position, func, type);
    }

    public void LaunchItemDrop(Sprite s, Vector3 position)
    {
        if (!SingletonMonoBehaviour<GameOption>.Instance.IsEffOn())
        {
            return;
        }

        var eff = CreateEffect(EffDefine.DROP_ITEM);
        eff.Initialize(position);
        // The drop animation component sits on a child, hence the search in children.
        var dropAni = eff.GetComponentInChildren<ItemDropAniUI>();
        dropAni.Init(s, position);
    }

}
