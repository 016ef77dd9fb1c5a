/*
 * Projectile that flies an arc from the owner to the first listed target, using positions captured
 * at launch. Each frame it spherically interpolates between the two points, measured from a centre
 * 2 units below their midpoint, so the path bulges upward. With journeyTime 1, the arc completes
 * after one second. It is released on its first hit.
 */
using UnityEngine;
public class ProjSlerp : Projectile
{
    private Vector3 sunrise;
    private Vector3 sunset;
    private float startTime;
    private float journeyTime = 1;
    private Vector3 height = new Vector3(0, 2, 0);

    public override void Initialize(BaseCharacter _owner, ProjectileScript _script, Vector3 position)
    {
        base.Initialize(_owner, _script, position);

        LaunchEffect();

        startTime = Time.time;

        sunrise = owner.position;
        // Needs owner.targetList to hold at least one entry.
        sunset = owner.targetList[0].position;
    }
	
    protected override void Update()
    {
        Vector3 centerPos = (sunrise + sunset) * 0.5f;
        centerPos -= height;
        Vector3 riseRelCenter = sunrise - centerPos;
        Vector3 setRelCenter = sunset - centerPos;
        // The fraction is not clamped here, but Vector3.Slerp clamps t to [0,1], so after
        // journeyTime the projectile rests at the captured target position.
        float fracComplete = (Time.time - startTime) / journeyTime;
        transform.position = Vector3.Slerp(riseRelCenter, setRelCenter, fracComplete);
        transform.position += centerPos;
    }

    public override void CollisionObj(BaseCharacter collChar, Vector3 collPosition)
    {
        base.CollisionObj(collChar, collPosition);
        ReleaseObject();
    }
}
