/*
 * Launches projectiles from pooled objects. Each launch gets a pooled GameObject for the index,
 * removes Projectile components left from an earlier use, adds the subclass ProjFactory picks for
 * the script type, marks the pool kind and initializes it. It then sets up optional helper
 * components on the same object from the script. LaunchSumProjectile does the same with the
 * sum-projectile pool and scripts, so ReleaseObject returns each object to the pool it came from.
 */
using UnityEngine;

public class ProjectileMgr : SingletonMonoBehaviour<ProjectileMgr>
{
    public Projectile LaunchProjectile(int index, Vector3 position, BaseCharacter owner)
    {
        ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.GetProjectile(index);

        GameObject obj = pool.GetObject();
        ProjectileScript script = Singleton<ScriptMgr>.Instance.projectileScript[index];

        // A pooled object can come back with a different script type, so old Projectile components
        // are destroyed and a fresh one is added on every launch.
        Projectile[] oldProjs = obj.GetComponents<Projectile>();
        if(oldProjs.Length > 0)
        {
            for (int i = 0; i < oldProjs.Length; i++)
                Destroy(oldProjs[i]);
        }

        System.Type type = Singleton<ProjFactory>.Instance.CreateProjectile(script.type);
        Projectile p = obj.AddComponent(type) as Projectile;
        // Sets the pool kind so that ReleaseObject later returns the object to the projectile
        // pool.
        p.SetType(ProjMgrType.PROJ);
        p.Initialize(owner, script, position);

        ProjNotifyChild notifyChild = obj.GetComponent<ProjNotifyChild>();
        // Child movers start at the launch position with the script's speed and range.
        if(notifyChild)
            notifyChild.Init(script.spd, script.range, position);

        ProjSpawnStageArea spawnArea = obj.GetComponent<ProjSpawnStageArea>();
        if(spawnArea)
        {
            // The spawn area takes its random placement bounds from the current stage.
            spawnArea.xPosition = SingletonMonoBehaviour<StageMgr>.Instance.xPosition;
            spawnArea.yPosition = SingletonMonoBehaviour<StageMgr>.Instance.yPosition;
            spawnArea.Init();
        }

        ProjInstallSize installSize = obj.GetComponent<ProjInstallSize>();
        // Collider size comes from script.size.
        if (installSize)
            installSize.SetSize(script.size);

        ProjSprite projSprite = obj.GetComponent<ProjSprite>();
        if (projSprite)
        {
            // The sprite is looked up from the script's image index among projectile sprites.
            projSprite.Set(Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.PROJ));
        }

        RotAnimation rotAnimation = obj.GetComponent<RotAnimation>();
        if(rotAnimation)
        {
            // RotAnimation runs only when script.isRotAni is set.
            rotAnimation.enabled = script.isRotAni;
        }

        return p;
    }

    public Projectile LaunchSumProjectile(int index, Vector3 position, BaseCharacter owner)
    {
        ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.GetSumProjectile(index);
        GameObject obj = pool.GetObject();

        ProjectileScript script = Singleton<ScriptMgr>.Instance.sumProjScript[index];

        Projectile[] oldProjs = obj.GetComponents<Projectile>();
        if (oldProjs.Length > 0)
        {
            for (int i = 0; i < oldProjs.Length; i++)
                Destroy(oldProjs[i]);
        }

        System.Type type = Singleton<ProjFactory>.Instance.CreateProjectile(script.type);
        Projectile p = obj.AddComponent(type) as Projectile;
        // Sets the pool kind so that ReleaseObject returns the object to the sum-projectile pool.
        p.SetType(ProjMgrType.SUM_PROJ);
        p.Initialize(owner, script, position);

        ProjNotifyChild notifyChild = obj.GetComponent<ProjNotifyChild>();
        if (notifyChild)
            notifyChild.Init(script.spd, script.range, position);

        ProjSpawnStageArea spawnArea = obj.GetComponent<ProjSpawnStageArea>();
        if (spawnArea)
        {
            spawnArea.xPosition = SingletonMonoBehaviour<StageMgr>.Instance.xPosition;
            spawnArea.yPosition = SingletonMonoBehaviour<StageMgr>.Instance.yPosition;
            spawnArea.Init();
        }

        ProjInstallSize installSize = obj.GetComponent<ProjInstallSize>();
        if (installSize)
            installSize.SetSize(script.size);

        ProjSprite projSprite = obj.GetComponent<ProjSprite>();
        if (projSprite)
        {
            projSprite.Set(Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.PROJ));
        }

        RotAnimation rotAnimation = obj.GetComponent<RotAnimation>();
        if (rotAnimation)
        {
            rotAnimation.enabled = script.isRotAni;
        }

        return p;
    }
}
