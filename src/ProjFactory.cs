/*
 * Maps a ProjType value to the Projectile subclass type that ProjectileMgr adds to a pooled
 * object; it returns a System.Type, not an instance.
 */
using UnityEngine;

public class ProjFactory : Singleton<ProjFactory>
{
    public System.Type CreateProjectile(ProjType type)
    {
        switch (type)
        {
            case ProjType.INSTALL:
                return typeof(ProjInstall);
            case ProjType.DEST:
                return typeof(ProjDest);
            case ProjType.CHAIN:
                return typeof(ProjChain);
            case ProjType.FLICKER:
                return typeof(ProjFlicker);
            case ProjType.LIGHTNING_STRAIGHT:
                return typeof(ProjLightningStraight);
            case ProjType.STAGE_AREA:
                return typeof(ProjStageArea);
            case ProjType.SLERP:
                return typeof(ProjSlerp);
            // Any ProjType not listed above falls back to ProjRange.
            default: return typeof(ProjRange);
        }
    }
}
