/*
 * Adds a disabled sphere collider raised 1 unit above the pivot; Active switches it on for 0.1
 * seconds, then Invoke turns it off again.
 */
using UnityEngine;

public class EnchantedCollisionMgr : MonoBehaviour
{
    SphereCollider sphereCollider;

    void Awake()
    {
        sphereCollider = gameObject.AddComponent<SphereCollider>();
        sphereCollider.enabled = false;
        sphereCollider.center = new Vector3(0, 1f, 0f);
    }

    public void Active()
    {
        sphereCollider.enabled = true;
        Invoke("Disable", 0.1f);
    }

    void Disable()
    {
        sphereCollider.enabled = false;
    }
}
