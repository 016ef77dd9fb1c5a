/*
 * Straight-flying projectile that travels until it has covered script.range. It can optionally
 * home on its target and optionally pass through enemies. Its speed is the base class spd, which
 * already includes the owner's attack speed.
 */
using UnityEngine;

public class ProjRange : Projectile
{
    private float range;
    bool isCollStop;

    public override void Initialize(BaseCharacter _owner, ProjectileScript _script, Vector3 position)
    {
        base.Initialize(_owner, _script, position);

        range = script.range;

        if (script.targetPosition)
        {
            Vector3 v = owner.targetPosition - transform.position;
            viewDir = v.normalized;

            if (script.isMoveRot)
            {
                transform.rotation = Util.GetQuaternionToDest(position, owner.targetPosition);
            }
        }

        LaunchEffect();

        // Adds a random vertical jitter in [-0.15, 0.15] after aiming, so the direction is no
        // longer exactly unit length.
        viewDir.y += Util.Rand(-0.15f, 0.15f);
    }

    protected override void Update()
    {
        base.Update();

        // The distance counts down using spd; for example, range 10 at spd 5 is used up in 2
        // seconds.
        range -= spd * Time.deltaTime;

        if (script.isGuide && target && !target.isDie)
        {
            viewDir = Vector3.Normalize(target.position - transform.position);

            if (script.isMoveRot)
            {
                transform.rotation = Util.GetQuaternionToDest(position, target.position);
            }
        }

        if (false == isCollStop)
        {
            transform.position += viewDir * spd * Time.deltaTime;
        }

        if (range <= 0)
        {
            ReleaseObject();
        }
    }

    public override void CollisionObj(BaseCharacter collChar, Vector3 collPosition)
    {
        base.CollisionObj(collChar, collPosition);

        // A projectile that does not pass through enemies is released on its first hit.
        if (false == script.isThrough)
        {
            ReleaseObject();
        }

        // When script.isCollStop is set, movement halts after a hit while the range countdown
        // continues.
        isCollStop = script.isCollStop;
    }
}
