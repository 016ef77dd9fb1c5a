/*
 * Moves a projectile in a straight line and, after each hit, turns it toward the nearest living
 * target that is not yet in findList, so it hops between enemies. Initialize either aims at the
 * owner's target point or calls FindDest. Update moves along viewDir and uses up range.
 * CollisionObj counts the hit, refills range, records the struck character and schedules FindDest.
 * findList holds the ids and positions already chained, and index selects the entry that FindDest
 * steers toward next.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProjChain1 : Projectile
{
    private float range;
    private int count;
    private int index;
    /// <summary>
    /// Caps the number of hits: count starts at max, so with 5 the projectile is released on the
    /// fifth CollisionObj.
    /// </summary>
    private int max = 5;
    private List<ChainInfo> findList = new List<ChainInfo>();

    public override void Initialize(BaseCharacter _owner, ProjectileScript _script, Vector3 position)
    {
        base.Initialize(_owner, _script, position);

        // Drops the target inherited from the owner so that FindDest chooses the first hop itself.
        target = null;

        range = script.range;
        count = max;
        findList.Clear();

        if (script.targetPosition)
        {
            Vector3 v = owner.targetPosition - transform.position;
            viewDir = v.normalized;
            index = 1;
        }
        else
        {
            index = 0;
            FindDest();
        }
        LaunchEffect();
    }

    protected override void Update()
    {
        base.Update();

        position += viewDir * script.spd * Time.deltaTime;
        // range is the distance left on the current hop; CollisionObj refills it to script.range,
        // so every hop gets the full distance again.
        range -= script.spd * Time.deltaTime;

        if (range <= 0)
        {
            ReleaseObject();
        }
    }

    private void FindDest()
    {
        List<BaseCharacter> monsterList = owner.targetList;
        // Starting bound for the search, so a target 1000 or more units away is never chosen.
        float minDist = 1000;
        bool isFind = false;
        Vector3 nearestPos = new Vector3();

        foreach (var _target in monsterList)
        {
            if (_target.isDie)
                continue;

            // Skips ids already recorded, so FindDest does not pick a target that is already in
            // the chain.
            ChainInfo ci = findList.Find(f => f.id == _target.uniqueId);

            if (null != ci)
                continue;

            float dist = Vector3.Distance(position, _target.position);
            if (dist < minDist)
            {
                minDist = dist;
                nearestPos = _target.position;
                isFind = true;
                target = _target;
            }
        }

        // Releases the projectile when no candidate is left or the nearest one is farther than
        // script.range.
        if (false == isFind || script.range < Vector3.Distance(position, target.position))
        {
            FindNotDestReleaseObject();
            return;
        }

        ChainInfo chainInfo = new ChainInfo();
        chainInfo.id = target.uniqueId;
        chainInfo.position = target.position;

        findList.Add(chainInfo);

        // Steers toward the entry at index and then advances index, so each call aims at the next
        // recorded position.
        Vector3 toNext = findList[index].position - transform.position;
        viewDir = toNext.normalized;

        index++;
    }

    private void FindNotDestReleaseObject()
    {
        ReleaseObject();
    }

    public override void CollisionObj(BaseCharacter collchar, Vector3 collPosition)
    {
        base.CollisionObj(collchar, collPosition);

        --count;
        if (count <= 0)
        {
            ReleaseObject();
            return;
        }

        range = script.range;

        ChainInfo chainInfo = new ChainInfo();
        chainInfo.id = collchar.uniqueId;
        chainInfo.position = collchar.position;

        // Keeps a single entry per character id, even when the same character is hit again.
        if (false == findList.Exists(f => f.id == chainInfo.id))
        {
            findList.Add(chainInfo);
        }

        // Runs FindDest through Invoke with zero delay instead of calling it directly inside the
        // collision callback.
        Invoke("FindDest", 0);
    }
}
