using UnityEngine;

/// <summary>
/// Takes pooled objects, replaces their Projectile component with the one for the script type, and
/// sets up optional helper components.
/// </summary>
public class ProjectileMgr : SingletonMonoBehaviour<ProjectileMgr>
{
    public Projectile LaunchProjectile(int index, Vector3 position, BaseCharacter owner)
    {
        ObjectPool up = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.GetProjectile(index);

        GameObject obj = up.GetObject();
        ProjectileScript script = Singleton<ScriptMgr>.Instance.projectileScript[index];

        // A pooled object may carry the previous shot's component; it is removed because the new
        // type may differ.
        Projectile[] proj = obj.GetComponents<Projectile>();
        if(proj.Length > 0)
        {
            // Destroy is deferred to the end of the frame, so the old component still exists while
            // the new one initialises.
            for (int i = 0; i < proj.Length; i++)
                Destroy(proj[i]);
        }

        System.Type type = Singleton<ProjFactory>.Instance.CreateProjectile(script.type);
        Projectile p = obj.AddComponent(type) as Projectile;
        p.SetType(ProjMgrType.PROJ);
        // Initialize runs before the helpers below, so they see the final spawn position.
        p.Initialize(owner, script, position);

        ProjNotifyChild proj1 = obj.GetComponent<ProjNotifyChild>();
        // Children start from the launch position, not the offset position.
        if(proj1)
            proj1.Init(script.spd, script.range, position);

        ProjSpawnStageArea proj2 = obj.GetComponent<ProjSpawnStageArea>();
        if(proj2)
        {
            proj2.xPosition = SingletonMonoBehaviour<StageMgr>.Instance.xPosition;
            proj2.yPosition = SingletonMonoBehaviour<StageMgr>.Instance.yPosition;
            proj2.Init();
        }

        ProjInstallSize proj3 = obj.GetComponent<ProjInstallSize>();
        if (proj3)
            proj3.SetSize(script.size);

        ProjSprite proj4 = obj.GetComponent<ProjSprite>();
        if (proj4)
        {
            proj4.Set(Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.PROJ));
        }

        RotAnimation proj5 = obj.GetComponent<RotAnimation>();
        if(proj5)
        {
            proj5.enabled = script.isRotAni;
        }

        return p;
    }

    /// <summary>
    /// Same as LaunchProjectile but uses the sum pools and scripts, and marks the object so it
    /// returns to the sum pool.
    /// </summary>
    public Projectile LaunchSumProjectile(int index, Vector3 position, BaseCharacter owner)
    {
        ObjectPool up = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.GetSumProjectile(index);
        GameObject obj = up.GetObject();

        ProjectileScript script = Singleton<ScriptMgr>.Instance.sumProjScript[index];

        Projectile[] proj = obj.GetComponents<Projectile>();
        if (proj.Length > 0)
        {
            for (int i = 0; i < proj.Length; i++)
                Destroy(proj[i]);
        }

        System.Type type = Singleton<ProjFactory>.Instance.CreateProjectile(script.type);
        Projectile p = obj.AddComponent(type) as Projectile;
        p.SetType(ProjMgrType.SUM_PROJ);
        p.Initialize(owner, script, position);

        ProjNotifyChild proj1 = obj.GetComponent<ProjNotifyChild>();
        if (proj1)
            proj1.Init(script.spd, script.range, position);

        ProjSpawnStageArea proj2 = obj.GetComponent<ProjSpawnStageArea>();
        if (proj2)
        {
            proj2.xPosition = SingletonMonoBehaviour<StageMgr>.Instance.xPosition;
            proj2.yPosition = SingletonMonoBehaviour<StageMgr>.Instance.yPosition;
            proj2.Init();
        }

        ProjInstallSize proj3 = obj.GetComponent<ProjInstallSize>();
        if (proj3)
            proj3.SetSize(script.size);

        ProjSprite proj4 = obj.GetComponent<ProjSprite>();
        if (proj4)
        {
            proj4.Set(Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.PROJ));
        }

        RotAnimation proj5 = obj.GetComponent<RotAnimation>();
        if (proj5)
        {
            proj5.enabled = script.isRotAni;
        }

        return p;
    }
}
