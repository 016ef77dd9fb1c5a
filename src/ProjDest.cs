/*
 * Projectile that moves along viewDir in its own local space through Translate and releases itself
 * when its world y reaches zero or below. FindNotDestReleaseObject returns the object directly to
 * the projectile pool selected by script.index.
 */
using UnityEngine;

public class ProjDest : Projectile
{
    public override void Initialize(BaseCharacter _owner, ProjectileScript _script, Vector3 position)
    {
        base.Initialize(_owner, _script, position);

        CheckDest();
    }

    protected override void Update()
    {
        base.Update();

        // Translate defaults to Space.Self, so the movement follows the object's rotation.
        transform.Translate(viewDir * script.spd * Time.deltaTime);

        if (position.y <= 0)
        {
            ReleaseObject();
        }
    }

    private void CheckDest()
    {
    }

    private void FindNotDestReleaseObject()
    {
        ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.projectileList[script.index];
        pool.ReleaseObject(this.gameObject);
    }
}
