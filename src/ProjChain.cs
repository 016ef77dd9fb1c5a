/*
 * Chain projectile that jumps from target to target. Each step picks the nearest living character
 * in the owner's targetList that has not been hit yet. It draws a ProjLightning segment from the
 * previous point to that target, applies the hit through CollisionObj, and searches again 0.3
 * seconds later. findList holds the start point and every hit, so no character is struck twice.
 * The chain ends after count hits, or when no unvisited target lies within script.range.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChainInfo
{
    public int id;
    public Vector3 position;
}
public class ProjChain : Projectile
{
    float range;
    int index;
    int count = 5;
    ProjLightning lightning;
    List<ChainInfo> findList = new List<ChainInfo>();
    public override void Initialize(BaseCharacter _owner, ProjectileScript _script, Vector3 position)
    {
        lightning = GetComponent<ProjLightning>();
        base.Initialize(_owner, _script, position);

        target = null;
        range = script.range;
        // The chain is reset to five remaining hits for each launch.
        count = 5;
        findList.Clear();
        ChainInfo info = new ChainInfo();
        info.id = -1;
        info.position = owner.position;
        info.position += script.offset;
        findList.Add(info);
        index = 0;
        FindDest();
    }
    void FindDest()
    {
        List<BaseCharacter> list = owner.targetList;
        // The search starts from a best distance of 1000, so targets 1000 or more units away are
        // never picked.
        float minDist = 1000f;
        bool isFind = false;
        Vector3 dest = new Vector3();
        foreach (BaseCharacter _target in list)
        {
            if (_target.isDie)
            {
                continue;
            }
            ChainInfo visited = findList.Find(f=>f.id == _target.uniqueId);
            if(visited != null)
            {
                continue;
            }
            float len = Vector3.Distance(position, _target.position);
            if (len < minDist)
            {
                minDist = len;
                dest = _target.position;
                isFind = true;
                target = _target;
            }
        }
        // target is dereferenced only when isFind is true, because || short-circuits.
        if (!isFind || script.range < Vector3.Distance(position, target.position))
        {
            FindNotDestReleaseObject();
            return;
        }
        ChainInfo newInfo = new ChainInfo();
        newInfo.id = target.uniqueId;
        newInfo.position = target.position;
        findList.Add(newInfo);
        // findList[index] is the previous point. Index 0 is the start entry, so the first segment
        // runs from the owner's position plus offset.
        lightning.Set(findList[index].position, target.position);
        CollisionObj(target, target.position);
        index++;
    }
    void FindNotDestReleaseObject()
    {
        Destroy(this);
        ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.projectileList[script.index];
        pool.ReleaseObject(gameObject);
    }

    public override void CollisionObj(BaseCharacter collchar, Vector3 collPosition)
    {
        base.CollisionObj(collchar, collPosition);

        count--;
        if (count <= 0)
        {
            ReleaseObject();
        }
        else
        {
            Invoke("FindDest", 0.3f);
        }
    }
}
