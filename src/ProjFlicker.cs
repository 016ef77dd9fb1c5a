/*
 * Projectile that homes on the nearest living target and, after each hit, picks the nearest target
 * it has not hit yet. When nothing is left within range, it stops in place. It lives for
 * script.durationTime through a scheduled ReleaseObject. Initialize may move it to the owner's
 * target point and chooses the first target. Update re-aims at a living target each frame unless
 * the projectile is stopped. CollisionObj records the struck character in findList and searches
 * again.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProjFlicker : Projectile
{
    private float range;
    private bool isStop;
    private int count = 3;
    private List<BaseCharacter> findList = new List<BaseCharacter>();

    public override void Initialize(BaseCharacter _owner, ProjectileScript _script, Vector3 position)
    {
        base.Initialize(_owner, _script, position);

        target = null;

        range = script.range;
        count = 3;
        isStop = false;
        findList.Clear();

        // Release is scheduled before the duration check, so a zero or negative duration still
        // schedules it; the check below only logs.
        Invoke("ReleaseObject", script.durationTime);

        if (script.durationTime <= 0)
        {
            Debug.Log("Error! ProjChain duration is 0, name : " + script.name);
        }

        // A target point equal to Vector3.zero is treated as "no point", and the projectile keeps
        // its launch position.
        if (owner.targetPosition != Vector3.zero)
        {
            transform.position = owner.targetPosition;
        }

        FindDest();
    }

    protected override void Update()
    {
        base.Update();

        if (false == isStop)
        {
            // Once the target dies, the projectile keeps flying along its last viewDir.
            if (target && !target.isDie)
            {
                viewDir = Vector3.Normalize(target.position - position);
            }

            transform.Translate(viewDir * script.spd * Time.deltaTime);
        }
    }

    private void FindDest()
    {
        List<BaseCharacter> list = owner.targetList;
        float minDist = 1000;
        bool isFind = false;
        Vector3 nearestPos = new Vector3();

        foreach (var _target in list)
        {
            if (_target.isDie)
                continue;

            BaseCharacter bc = findList.Find(f => f.uniqueId == _target.uniqueId);

            // Uses Unity's object-to-bool test, so a character already in findList is skipped.
            if (bc)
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

        // When nothing is in reach, isStop freezes movement, and the projectile stays where it is
        // until the scheduled release.
        if (false == isFind || script.range < Vector3.Distance(position, target.position))
        {
            isStop = true;
            return;
        }

        // With directTarget set, the projectile jumps straight onto the chosen target.
        if (script.directTarget)
            transform.position = target.position;

        // nearestPos is the chosen target's position, so this aims straight at the new target.
        viewDir = Vector3.Normalize(nearestPos - position);
    }

    private void FindNotDestReleaseObject()
    {
        ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.projectileList[script.index];
        pool.ReleaseObject(this.gameObject);
    }

    public override void CollisionObj(BaseCharacter collchar, Vector3 collPosition)
    {
        base.CollisionObj(collchar, collPosition);

        --count;

        findList.Add(collchar);
        FindDest();
    }
}
