using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps instances of one prefab (a Resources path). GetObject hands out an inactive one or loads a
/// new one when none is left; ReleaseObject puts it back inactive under parent.
/// </summary>
public class ObjectPool
{
    public string prefabName;
    public int poolSize;
    public Transform parent;

    protected List<GameObject> _available = new List<GameObject>();
    protected List<GameObject> _inUse = new List<GameObject>();

    public virtual void PreloadPool(int index)
    {
        for (int i = 0; i < poolSize; i++)
        {
            GameObject obj = SingletonMonoBehaviour<ResourceMgr>.Instance.ResourcesLoad(prefabName);
            obj.transform.SetParent(parent);
            obj.SetActive(false);
            _available.Add(obj);
        }
    }

    public virtual GameObject GetObject()
    {
        if (_available.Count == 0)
        {
            return NewLoadObj();
        }

        GameObject obj = _available[0];
        _available.RemoveAt(0);
        _inUse.Add(obj);
        SetUp(obj);
        return obj;
    }

    protected virtual GameObject NewLoadObj()
    {
        GameObject obj = SingletonMonoBehaviour<ResourceMgr>.Instance.ResourcesLoad(prefabName);
        obj.transform.SetParent(parent);
        _inUse.Add(obj);
        poolSize++;
        SetUp(obj);
        return obj;
    }

    protected void SetUp(GameObject obj)
    {
        obj.SetActive(true);
    }

    /// <summary>
    /// Releasing an object twice keeps a single entry in the available list.
    /// </summary>
    public void ReleaseObject(GameObject obj)
    {
        _inUse.Remove(obj);
        if (obj == null)
        {
            return;
        }

        obj.SetActive(false);
        obj.transform.SetParent(parent);
        if (!_available.Contains(obj))
        {
            _available.Add(obj);
        }
    }

    public virtual void ReleaseAll()
    {
        while (_inUse.Count > 0)
        {
            ReleaseObject(_inUse[0]);
        }
    }
}
