using UnityEngine;

public class ResourceMgr : SingletonMonoBehaviour<ResourceMgr>
{
    public GameObject ResourcesLoad(string prefabName)
    {
        GameObject obj;
        obj = GameObject.Instantiate(Resources.Load(prefabName) as GameObject);
        return obj;

    }
}
