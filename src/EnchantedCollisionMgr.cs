using UnityEngine;

public class EnchantedCollisionMgr : MonoBehaviour
{
    SphereCollider s;

    void Awake()
    {
        s = gameObject.AddComponent<SphereCollider>();
        s.enabled = false;
        s.center = new Vector3(0, 1f, 0f);
    }

    /// <summary>
    /// Enables the collider for 0.1 s. A repeat call inside that window does not extend it, because
    /// the first scheduled Disable still fires.
    /// </summary>
    public void Active()
    {
        s.enabled = true;
        Invoke("Disable", 0.1f);
    }

    void Disable()
    {
        s.enabled = false;
    }
}
