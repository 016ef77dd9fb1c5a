/*
 * Child trigger that passes hits to the Projectile on its parent. It ignores characters with the
 * owner's charType and launches the collision effect at its own position. It then calls
 * CollisionObj and deactivates itself, so it reports at most one hit until it is reactivated.
 */
using UnityEngine;

public class ProjNotifyCollision : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D coll)
    {
        // Needs a parent object that has a Projectile component.
        Projectile parentProj = transform.parent.GetComponent<Projectile>();

        BaseCharacter bc = coll.GetComponent<BaseCharacter>();
        if(bc)
        {
            if (parentProj.owner.charType == bc.charType)
                return;

            if (parentProj.script.collEffect >= 0)
                SingletonMonoBehaviour<EffectMgr>.Instance.Launch(parentProj.script.collEffect, transform.position);
            
            parentProj.CollisionObj(bc, coll.transform.position);
            gameObject.SetActive(false);
        }
    }
}
