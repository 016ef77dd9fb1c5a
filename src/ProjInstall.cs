/*
 * Stationary area projectile that lasts script.durationTime. It is placed in order of priority: on
 * the direct target, at the owner's target point, or on the first entry of the owner's target
 * list. isPositionZero then overrides all of these and puts it at the world origin.
 */
using UnityEngine;

public class ProjInstall : Projectile
{
    public override void Initialize(BaseCharacter _owner, ProjectileScript _script, Vector3 position)
    {
        base.Initialize(_owner, _script, position);

        float time = script.durationTime;
        // A zero or negative duration is logged and replaced by 0.1 seconds, so the area is still
        // released.
        if (time <= 0)
        {
            Debug.Log("Error! ProjInstall duration is 0, name : " + script.name);
            time = 0.1f;
        }

        Invoke("ReleaseObject", time);

        if (script.directTarget && target)
        {
            transform.position = target.position;
        }
        else if (script.targetPosition)
        {
            transform.position = owner.targetPosition;
        }
        // Otherwise the area goes on the first target, when there is one.
        else if (owner.targetList.Count > 0)
            transform.position = owner.targetList[0].position;

        if (script.isPositionZero)
            transform.position = Vector3.zero;

        LaunchEffect();
    }
	
    public override void CollisionObj(BaseCharacter collChar, Vector3 collPosition)
    {
        base.CollisionObj(collChar, collPosition);

        // A direct-target area with no repeating term is released on its first hit.
        if (script.directTarget && script.term <= 0)
        {
            ReleaseObject();
        }
    }
}
