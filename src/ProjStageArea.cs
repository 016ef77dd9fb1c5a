/*
 * Projectile that moves straight toward the owner's target point and stops once it is within
 * minDist of it. It is released after script.durationTime or on its first hit.
 */
using UnityEngine;

public class ProjStageArea : Projectile
{
    Vector3 targetPosition;
    float minDist = 0.1f;

    public override void Initialize(BaseCharacter _owner, ProjectileScript _script, Vector3 position)
    {
        base.Initialize(_owner, _script, position);

        float time = script.durationTime;
        // A zero or negative duration is logged and replaced by 0.1 seconds.
        if (time <= 0)
        {
            Debug.Log("Error! ProjInstall duration is 0, name : " + script.name);
            time = 0.1f;
        }

        Invoke("ReleaseObject", time);

        // Heads for the owner's target, the point it is turned to face below.
        targetPosition = owner.targetPosition;
        Vector3 v = targetPosition - transform.position;
        viewDir = v.normalized;
        transform.rotation = Util.GetQuaternionToDest(position, owner.targetPosition);
    }

    protected override void Update()
    {
        base.Update();

        // The direction is fixed at launch and never recomputed; movement stops once the
        // projectile is within 0.1 units of the point.
        if(Vector3.Distance(targetPosition, transform.position) > minDist)
        {
            transform.position += viewDir * script.spd * Time.deltaTime;
        }
    }

    public override void CollisionObj(BaseCharacter collChar, Vector3 collPosition)
    {
        base.CollisionObj(collChar, collPosition);
        ReleaseObject();
    }
}
