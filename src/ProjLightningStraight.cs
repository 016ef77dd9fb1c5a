/*
 * Projectile that appears at the owner's position shifted by script.offset, turns to face the
 * owner's target point and is released after script.durationTime.
 */
using UnityEngine;

public class ProjLightningStraight : Projectile
{
    public override void Initialize(BaseCharacter _owner, ProjectileScript _script, Vector3 position)
    {
        base.Initialize(_owner, _script, position);

        // Release is scheduled even when the duration is zero or negative; the check below only
        // logs.
        Invoke("ReleaseObject", script.durationTime);

        if (script.durationTime <= 0)
        {
            Debug.Log("Error! ProjInstall duration is 0, name : " + script.name);
        }

        transform.position = owner.position;
        transform.position += script.offset;

        viewDir = Vector3.Normalize(owner.targetPosition - transform.position);

        // This angle points from the target to the projectile, and adding 180 turns it around. For
        // example, a target to the right gives dx<0 and dy=0, so the angle is 180 and the final z
        // rotation is 360, which faces +x.
        float dy = transform.position.y - owner.targetPosition.y;
        float dx = transform.position.x - owner.targetPosition.x;
        float angle = Mathf.Atan2(dy, dx) * Mathf.Rad2Deg;

        transform.rotation = Quaternion.Euler(0, 0, 180 + angle);
    }

    public override void CollisionObj(BaseCharacter collchar, Vector3 collPosition)
    {
        base.CollisionObj(collchar, collPosition);
    }
}
