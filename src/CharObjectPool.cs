/*
 * Pools character objects and stamps each instance it creates or hands out with the pool's
 * scriptIndex, so every BaseCharacter carries the index of the pool it came from. PreloadPool must
 * run first, because it records the index that GetObject and NewLoadObj reuse.
 */
using UnityEngine;

public class CharObjectPool : ObjectPool
{
    public int scriptIndex;

    public override void PreloadPool(int index)
    {
        scriptIndex = index;
        for (int i = 0; i < poolSize; i++)
        {
            GameObject obj = SingletonMonoBehaviour<ResourceMgr>.Instance.ResourcesLoad(prefabName);
            _available.Add(obj);
            obj.transform.SetParent(parent);
            BaseCharacter bc = obj.GetComponent<BaseCharacter>();
            bc.scriptIndex = index;
            obj.SetActive(false);
        }
    }

    public override GameObject GetObject()
    {
        GameObject obj = base.GetObject();
        BaseCharacter character = obj.GetComponent<BaseCharacter>();
        character.scriptIndex = scriptIndex;
        return obj;
    }

    protected override GameObject NewLoadObj()
    {
        GameObject obj = SingletonMonoBehaviour<ResourceMgr>.Instance.ResourcesLoad(prefabName);
        BaseCharacter bc = obj.GetComponent<BaseCharacter>();
        bc.scriptIndex = scriptIndex;
        obj.transform.SetParent(parent);
        _inUse.Add(obj);
        // An instance created on demand counts toward poolSize, so the recorded size tracks every
        // object this pool has created.
        poolSize++;
        SetUp(obj);
        return obj;
    }

    public override void ReleaseAll()
    {
        // The loop ends only when _inUse is empty. Null entries, left by destroyed objects, are
        // removed here directly, and live ones are released through their BaseCharacter.
        while (_inUse.Count > 0)
        {
            if (_inUse[0] == null)
            {
                _inUse.RemoveAt(0);
                continue;
            }
            BaseCharacter character = _inUse[0].GetComponent<BaseCharacter>();
            character.ReleaseObject();
        }
    }
}
