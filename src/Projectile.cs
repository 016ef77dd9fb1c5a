/*
 * Base component for pooled projectiles. Initialize resets state from the owner and a
 * ProjectileScript, and Update is the per-frame hook that subclasses override. CollisionObj
 * applies buffs, effects, linked projectiles, knockback and damage, and ReleaseObject returns the
 * object to the pool it came from. The pool is chosen by the ProjMgrType set through SetType,
 * which ProjectileMgr calls before Initialize. Damage and critical state are worked out once at
 * launch, and collider switching is driven by the delay and term timers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Projectile : MonoBehaviour
{
    public int uniqueId;
    protected Collider2D coll;
    public ProjectileScript script;
    public BaseCharacter owner;
    public BaseCharacter target;
    protected Vector3 viewDir;
    protected float att;

    private CircleCollider2D cir;
    private BoxCollider2D box;
    protected float spd;

    private ProjMgrType type;
    private bool isCri;
    /// <summary>
    /// Guards ReleaseObject against running twice; Initialize clears it on each launch.
    /// </summary>
    private bool isReleased = false;
    private int collLinkProj = Define.INVALID_INDEX;

    /// <summary>
    /// Shortcut to the transform's world position; assigning it moves the object.
    /// </summary>
    public Vector3 position
    {
        get
        {
            return transform.position;
        }
        protected set
        {
            transform.position = value;
        }
    }

    private void Awake()
    {
        cir = GetComponent<CircleCollider2D>();
        box = GetComponent<BoxCollider2D>();
    }

    public void SetType(ProjMgrType _type)
    {
        type = _type;
    }

    public void SetViewDir(Vector3 dir)
    {
        viewDir = dir;
    }

    private void OnDisable()
    {
        // Clearing pending Invoke calls stops timers such as ReleaseObject or ActiveColl from an
        // earlier use from firing on a reused pooled object.
        collLinkProj = Define.INVALID_INDEX;
        CancelInvoke();
    }

    public virtual void Initialize(BaseCharacter _owner, ProjectileScript _script, Vector3 position)
    {
        this.isReleased = false;
        this.script = _script;
        this.owner = _owner;
        target = owner.destTarget;
        viewDir = owner.viewDir;

        if (script.isOwnerRot)
            transform.rotation = _owner.transform.rotation;
        else
            transform.rotation = Quaternion.identity;

        // The script's Euler rotation is applied on top of either the owner's rotation or
        // identity.
        transform.Rotate(script.rotation);

        transform.position = position;

        Vector3 offset = Vector3.zero;
        if(script.isRandPosition)
        {
            offset.x = Util.Rand(-script.randMin.x, script.randMin.x);
            offset.y = Util.Rand(-script.randMin.y, script.randMin.y);
            offset.z = Util.Rand(-script.randMin.z, script.randMin.z);
        }
        // Offset is a random value within ±randMin on each axis plus script.offset rotated by the
        // owner's rotation, applied in local space through Translate.
        transform.Translate(offset + owner.rotation * script.offset);

        CheckAudio();

        // Damage is fixed at launch. On a critical it gains critical percent: att 100 with
        // critical 50 gives 150.
        att = owner.GetTotalDamage();

        // Uses the collider that matches the script's shape and disables the other one.
        bool isCircle = (script.shape == ProjShape.CIRCLE_COLLIDER);
        if (isCircle)
            coll = cir;
        else
            coll = box;

        if(null != cir)
            cir.enabled = isCircle;
        if (null != box)
            box.enabled = !isCircle;

        // With a delay, the collider stays off until ActiveColl runs.
        if(script.delay > 0)
        {
            coll.enabled = false;
            Invoke("ActiveColl", script.delay);
        }

        // With a term, the collider stays off and Term later starts repeating short pulses.
        if(script.term > 0)
        {
            coll.enabled = false;
            Invoke("Term", script.delay);
        }

        spd = script.spd;
        // Speed scales with the owner's attack speed: spd 4 with attspd 1.5 gives 6.
        spd *= owner.info.attspd;

        transform.localScale = script.scale;
        isCri = owner.GetCritical();
        if(isCri)
        {
            att += att * owner.info.critical / 100;

            // Critical shots are 1.5 times larger and give the camera a short shake.
            transform.localScale *= 1.5f;
            Camera.main.GetComponent<ShakePosition>().Shake(0.1f);
        }
    }

    protected void LaunchEffect()
    {
        if(script.effect >= 0)
        {
            SingletonMonoBehaviour<EffectMgr>.Instance.Launch(script.effect, transform);
        }
    }

    protected virtual void Update()
    {
    }

    private void CheckAudio()
    {
        bool on = SingletonMonoBehaviour<AudioMgr>.Instance.IsAudioOn();
        AudioSource[] audios = GetComponentsInChildren<AudioSource>();

        for (int i = 0; i < audios.Length; i++)
            audios[i].enabled = on;
    }

    public void ReleaseObject()
    {
        // A projectile can be hit by several triggers in one frame, and this keeps it from being
        // returned to the pool twice.
        if (isReleased) return;
        isReleased = true;

        // Restores the script scale, undoing the critical enlargement before the object is reused.
        transform.localScale = script.scale;

        // The pool kind comes from SetType; a type other than these two returns the object to no
        // pool.
        switch (type)
        {
            case ProjMgrType.PROJ:
                ObjectPool projPool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.projectileList[script.index];
                projPool.ReleaseObject(this.gameObject);
                break;
            case ProjMgrType.SUM_PROJ:
                ObjectPool sumProjPool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.sumProjList[script.index];
                sumProjPool.ReleaseObject(this.gameObject);
                break;
        }

        // Also releases an Effect found on the object or its children.
        Effect ef = GetComponentInChildren<Effect>();
        if (ef)
            ef.ReleaseObject();

        if (script.isShake)
            Camera.main.GetComponent<ShakePosition>().Shake();
    }

    /// <summary>
    /// Ignores characters on the owner's side and dead characters. A projectile from another side,
    /// or one with no owner, makes this one release.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        BaseCharacter bc = coll.GetComponent<BaseCharacter>();
        if (bc)
        {
            if (owner.charType == bc.charType)
                return;

            if (bc.isDie)
                return;

            CollisionObj(bc, transform.position);
        }

        Projectile p = coll.GetComponent<Projectile>();
        if(p)
        {
            if (p.owner && owner.charType == p.owner.charType)
                return;

            ReleaseObject();
        }
    }

    /// <summary>
    /// Subclasses call this first. It applies the buff, launches the collision effect and any
    /// linked projectile, applies knockback, and finally reports the hit and damage to the owner.
    /// </summary>
    public virtual void CollisionObj(BaseCharacter collChar, Vector3 collPosition)
    {
        if (script.buff >= 0)
        {
            // A buff index of 0 or more selects an entry from ScriptMgr's buff scripts; negative
            // values mean no buff.
            Singleton<BuffFactory>.Instance.Create(Singleton<ScriptMgr>.Instance.buffScript[script.buff], collChar, owner, att);
        }

        if (script.collEffect >= 0)
        {
            SingletonMonoBehaviour<EffectMgr>.Instance.Launch(script.collEffect, position);
        }

        if (script.collLinkProj >= 0)
        {
            SingletonMonoBehaviour<ProjectileMgr>.Instance.LaunchProjectile(script.collLinkProj, transform.position, owner);
        }

        if(collLinkProj >= 0)
            SingletonMonoBehaviour<ProjectileMgr>.Instance.LaunchProjectile(collLinkProj, transform.position, owner);

        if (script.addforce != Vector2.zero)
        {
            collChar.Knockback(script.addforce);
        }

        owner.OnHitProj(collChar, att, collPosition, isCri);
    }

    protected void Term()
    {
        StartCoroutine(TermActive(script.term));
    }

    /// <summary>
    /// Every _time seconds it enables the collider for 0.1 seconds. With term 1 the collider is on
    /// at 1s, off at 1.1s, on again at 2s, and so on, until the coroutine stops.
    /// </summary>
    protected IEnumerator TermActive(float _time)
    {
        float time = _time;

        while (true)
        {
            time -= Time.deltaTime;
            if(time <= 0)
            {
                time = _time;
                ActiveColl();

                Invoke("DeActiveColl", 0.1f);
            }
            yield return null;
        }
    }

    protected void DeActiveColl()
    {
        coll.enabled = false;
    }

    protected void ActiveColl()
    {
        coll.enabled = true;
    }
}
