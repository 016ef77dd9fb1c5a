/*
 * Instantiates a copy of the prefab at the given Resources path and returns that copy.
 */
using UnityEngine;

public class ResourceMgr : SingletonMonoBehaviour<ResourceMgr>
{
    public GameObject ResourcesLoad(string prefabName)
    {
        return GameObject.Instantiate(Resources.Load(prefabName) as GameObject);

    }
}
