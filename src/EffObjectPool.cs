/*
 * Pools effect objects, adding an Effect component to each instance when it is loaded. The pool's
 * scriptIndex is set on that component before SetScript runs, and GetObject stamps the index again
 * on every object it hands out. Objects created on demand go straight into _inUse and are counted
 * into poolSize.
 */
using UnityEngine;

public class EffObjectPool : ObjectPool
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
            Effect effect = obj.AddComponent<Effect>();
            // The index is assigned before SetScript, so SetScript runs with this pool's index
            // already in place.
            effect.scriptIndex = index;
            effect.SetScript();
            obj.SetActive(false);
        }

    }

    public override GameObject GetObject()
    {
        GameObject obj = base.GetObject();
        Effect effect = obj.GetComponent<Effect>();
        effect.scriptIndex = scriptIndex;
        return obj;
    }

    protected override GameObject NewLoadObj()
    {
        GameObject obj = SingletonMonoBehaviour<ResourceMgr>.Instance.ResourcesLoad(prefabName);
        Effect effect = obj.AddComponent<Effect>();
        effect.scriptIndex = scriptIndex;
        effect.SetScript();
        obj.transform.SetParent(parent);
        _inUse.Add(obj);
        poolSize++;
        SetUp(obj);
        return obj;
    }
}
