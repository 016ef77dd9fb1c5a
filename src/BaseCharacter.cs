/*
 * Base character for combat. Awake gathers the components and builds the state manager. Initialize
 * loads the script row chosen by scriptIndex and then builds the skills, stats and HP in that
 * order, because SetSkill and SetInfo read that script. Damage goes from an attacker's OnHit or
 * OnHitProj through Hit to the target's OnDamaged. OnDamaged applies the attacker's on-hit buffs,
 * rolls evade and penetration, subtracts defense, lowers HP through SetHp and may call OnKill and
 * OnDie. Buff stat changes go through the Add* methods, and every state change goes through
 * ChangeState, which refuses once isDie is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public enum CharType
{
    ENEMY,
    BOSS,
    PLAYER,
    END,
}

/// <summary>
/// These attributes ensure that Awake's GetComponent calls for both buff managers find a component
/// on this object.
/// </summary>
[RequireComponent(typeof(AddAttBuffMgr))]
[RequireComponent(typeof(BuffMgr))]
public class BaseCharacter : MonoBehaviour 
{
    //Skill effect
    [HideInInspector]
    public BuffMgr buffMgr;
    //CharObject effect
    [HideInInspector]
    public AddAttBuffMgr addAttBuffMgr;

    public CharType charType;
    public int uniqueId;
    /// <summary>
    /// When true, OnDamaged returns before any buff, evade roll or HP change; OnDamagedPoison does
    /// not check it.
    /// </summary>
    protected bool isInvincible;
    /// <summary>
    /// Holds the attacker from the most recent OnDamaged call and is overwritten on every hit.
    /// </summary>
    private BaseCharacter killer;
    protected CharScript script;

    public List<SkillScript> skills;
    public SkillScript currSkill;
    public bool isDie;
    /// <summary>
    /// Index into ScriptMgr's charScript list, read by ScriptInit.
    /// </summary>
    public int scriptIndex;

    public Image hpBar;
    public Image coolBar;

    public Vector3 viewDir;
    public Vector3 targetPosition;

    //info
    public CharInfo info;
    /// <summary>
    /// Collects only the bonuses added through the Add* methods; SetInfo replaces it with a fresh
    /// CharInfo, so Initialize discards them.
    /// </summary>
    public CharInfo addinfo;

    /// <summary>
    /// True while the flash coroutine runs or after SetColor; while it is set, ChangeColor starts
    /// no new flash.
    /// </summary>
    private bool changingColor;
    [HideInInspector]
    public SpriteRenderer[] spriteArr;

    protected CharacterStateMgr stateMgr;
    [HideInInspector]
    public Rigidbody2D rb;
    [HideInInspector]
    public CircleCollider2D cir2d;
    public float viewHp;

    /// <summary>
    /// Awake sets this to red, so blue applies only before Awake has run.
    /// </summary>
    protected Color damageColor = Color.blue;

    /// <summary>
    /// Child transform found in Awake; floating text is launched on it, and its "hp" child supplies
    /// hpBar.
    /// </summary>
    protected Transform WorldCanvas;
    //Character's Script
    public int proj;

    private void OnDisable()
    {
        // Cancels pending Invoke calls, such as the delayed ReleaseObject, and running coroutines
        // such as the color flash.
        CancelInvoke();
        StopAllCoroutines();
    }

    public void SetCharType(CharType type)
    {
        this.charType = type;
    }

    public virtual void ClearBuff()
    {
        buffMgr.Clear();
        addAttBuffMgr.Clear();
    }

    //SkillAni and SelectState
    public void UseSkill(SkillScript script,bool isAuto = false)
    {
        currSkill = script;

        // The skill is handed to the SKILL state as the single element of the argument array; if
        // the character is dead, ChangeState ignores it, but currSkill has already been set.
        object[] ar = { script };
        ChangeState(CharState.SKILL,ar);
    }

    public void SkillCasting(SkillScript script)
    {
        currSkill = script;

        object[] ar = { script };
        ChangeState(CharState.CASTING, ar);
    }

    public void ChangeSkill(SkillScript script)
    {
        currSkill = script;
    }

    public List<BaseCharacter> targetList = new List<BaseCharacter>();
    public List<BaseCharacter> teamList = new List<BaseCharacter>();

    public void ChangeAtt()
    {
        // Returns to the first skill in the list, which is also the one SetSkill selects during
        // setup.
        currSkill = skills[0];
    }
    public virtual float GetCounterAtt()
    {
        // By default a counterattack deals the same amount as a normal hit from the current skill.
        return GetTotalDamage();
    }

    /// <summary>
    /// Applies damage with no invincibility, evade or defense check and no OnKill call; zero or
    /// negative damage becomes 1.
    /// </summary>
    public void OnDamagedPoison(float att, Color color)
    {
        if (isDie)
        {
            return;
        }

        if (att <= 0)
        {
            att = 1.0f;
        }

        // The number is shown in the caller's color here, and OnDamagedEffect below shows it again
        // in red.
        EffectMgr.Instance.LaunchAttText(WorldCanvas, att.ToString("N0"), color, false);

        SetHp(-att);
        if (currHp <= 0.0f)
        {
            OnDie();
        }

        OnDamagedEffect(position, att, false);
    }


    protected bool IsAvoid()
    {
        // Rolls Util.Rand against the avoid stat; a true result cancels the hit in OnDamaged.
        return Util.Rand(info.avoid);
    }
    /// <summary>
    /// Step order is invincibility and death guards, the attacker's on-hit buffs, the evade roll,
    /// the defense and penetration reduction, the HP change, the death handling and finally the
    /// attacker's OnHitEffect.
    /// </summary>
    public virtual void OnDamaged(float att, Vector3 collPosition, BaseCharacter _killer = null, bool cri = false)
    {
        if (isInvincible)
        {
            return;
        }

        if (isDie)
        {
            return;
        }
        killer = _killer;

        // The attacker's stored ENEMY buffs are applied before the evade roll, so they land even
        // when the hit is evaded.
        killer.addAttBuffMgr.ApplyBuff(this, killer);

        //회피
        if(IsAvoid())
        {
            EffectMgr.Instance.LaunchAttText(WorldCanvas, "회피", Color.green, false);
            return;
        }
        AudioMgr.Instance.OnDamaged();

        float def = info.def;
        // defPer is a percent bonus on the flat value: def 10 with defPer 50 gives 10 + 5 = 15.
        def += def * info.defPer * 0.01f;

        //관통
        bool penetrate = Util.Rand(killer.info.penetrate);

        if(penetrate)
        {
            def = 0f;
            EffectMgr.Instance.LaunchAttText(WorldCanvas, "관통", Color.green, false);
        }

        att -= def;

        // Damage never falls below 1: att 20 against def 15 deals 5, while att 12 against def 15
        // gives -3, which is raised to 1.
        if (att <= 1.0f)
        {
            att = 1.0f;
        }

        SetHp(-att);

        
        OnDamagedEffect(collPosition, att, cri);

        //If Character die, call OnDie Method
        if (currHp <= 0.0f)
        {
            // OnKill runs before OnDie, so the killer sees the victim while isDie is still false.
            killer.OnKill(this);
            OnDie();
        }
        
        // This runs even when the hit killed the target.
        killer.OnHitEffect(this, att);
    }

    public virtual void OnHitEffect(BaseCharacter target, float att) { }

    public virtual void OnKill(BaseCharacter victim)
    {

    }

    /// <summary>
    /// Adds addHp and caps the result at maxHp. A call with the default 0 only reruns the skill HP
    /// checks and refreshes the bar.
    /// </summary>
    public virtual void SetHp(float addHp = 0.0f)
    {
        if (currHp + addHp > maxHp)
        {
            currHp = maxHp;
        }
        else
        {
            currHp += addHp;
        }

        for(int i=0;i< skillprogress.Count;++i)
        {
            // The skill checks see hpRate before the floor below is applied: HP 5 minus 8 passes
            // -3/maxHp, and only then is HP set to 0.
            skillprogress[i].CheckHp(hpRate);
        }

        if (currHp <= 0.0f)
        {
            currHp = 0.0f;
        }

        SetHpBar();
    }
    protected virtual void SetHpBar()
    {
        if (null != hpBar)
        {
            // The fill is the HP fraction: 30 of 120 gives 0.25.
            hpBar.fillAmount = currHp / maxHp;
        }
    }

    public virtual void OnDie()
    {
        // The DEAD state is entered before isDie is set, because ChangeState refuses all changes
        // once isDie is true.
        ChangeState(CharState.DEAD);
        isDie = true;
        Clear();
    }

    /// <summary>
    /// Stops delayed calls and coroutines, empties both buff managers and restores white sprites.
    /// </summary>
    private void Clear()
    {
        CancelInvoke();
        StopAllCoroutines();

        buffMgr.Clear();
        addAttBuffMgr.Clear();

        RevertColor();
    }

    public virtual void GameStart() {}

    public virtual void Next()
    {
    }

    public virtual void GameEnd()
    {
        Clear();
    }


    protected void DieToIdleAni()
    {
        // Moves the character far from the play area, shows idle and hands it to ReleaseObject
        // half a second later through Invoke by name.
        position = new Vector3(999, 999, 999);
        PlayAnimation(CharState.IDLE);
        Invoke("ReleaseObject", 0.5f);
    }
    public virtual void OnDamagedEffect(Vector3 collPosition,float att, bool cri = false)
    {
        EffectMgr.Instance.LaunchAttText(WorldCanvas, att.ToString("N0"),Color.red, cri);

        ChangeColor(damageColor);
    }
    public void ChangeColor(Color color)
    {
        // A flash requested while another is running, or while SetColor holds a color, is dropped.
        if(false == changingColor)
        {
            // The coroutine is started by name so that SetColor can stop it with StopCoroutine
            // using the same name.
            StartCoroutine("SetMaterialColor", color);
        }
    }

    public void SetColor(Color color)
    {
        // Holds the color until RevertColor runs; changingColor blocks any damage flash from
        // overriding it.
        StopCoroutine("SetMaterialColor");
        changingColor = true;
        SetSpritesColor(color);
    }

    #region Event용 메소드.
    public void SetSpritesColor(Color color)
    {
        for (int i = 0; i < spriteArr.Length; ++i)
        {
            spriteArr[i].color = color;
        }
    }

    private void SetRevertColor()
    {
        for (int i = 0; i < spriteArr.Length; ++i)
        {
            spriteArr[i].color = Color.white;
        }
    }

    public void RevertColor()
    {
        changingColor = false;
        SetRevertColor();
    }
    #endregion

    /// <summary>
    /// Tints every sprite for 0.1 seconds and then restores white.
    /// </summary>
    IEnumerator SetMaterialColor(Color changeColor)
    {
        changingColor = true;
        SetSpritesColor(changeColor);

        yield return new WaitForSeconds(0.1f);

        SetRevertColor();
        changingColor = false;
    }

    /// <summary>
    /// Returns the damage as passed, not the amount left after the target's defense.
    /// </summary>
    protected virtual float Hit(BaseCharacter hitCharacter, float totalDamage, Vector3 collPosition ,bool isCri = false)
    {
        hitCharacter.OnDamaged(totalDamage, collPosition, this, isCri);
        return totalDamage;
    }
    public virtual void OnHit(BaseCharacter hitCharacter, Vector3 collPosition)
    {
        Hit(hitCharacter, GetTotalDamage(),collPosition);
    }

    public virtual void OnHitProj(BaseCharacter hitCharacter,float att, Vector3 collPosition, bool isCri)
    {
        Hit(hitCharacter, att, collPosition, isCri);
    }

    public virtual void LaunchProjectile(int index)
    {
        // The projectile spawns at this character's position with this character as its owner.
        ProjectileMgr.Instance.LaunchProjectile(index, this.position, this);
    }

    public void LaunchProjectile()
    {
        LaunchProjectile(proj);
    }

    public bool IsScriptProj()
    {
        // A negative proj value means the script assigns no projectile.
        return proj >= 0;
    }

    public void LaunchEffect(int index)
    {
        EffectMgr.Instance.Launch(index, position,rotation);
    }

    /// <summary>
    /// SELF buffs are created on this character at once. ENEMY buffs are stored in addAttBuffMgr
    /// and are applied to each target in OnDamaged. Any other target value does nothing.
    /// </summary>
    public virtual void LaunchBuff(int index)
    {
        BuffScript script = Singleton<ScriptMgr>.Instance.GetBuff(index);

        if (BuffTarget.SELF == script.target)
        {
            Singleton<BuffFactory>.Instance.Create(script, this, this);
        }
        else if (script.target == BuffTarget.ENEMY)
        {
            addAttBuffMgr.Add(script, this);
        }
    }

    public virtual void LaunchBuff(BuffScript buff)
    {
        if (BuffTarget.SELF == buff.target)
        {
            Singleton<BuffFactory>.Instance.Create(buff, this, this);
        }
        else if (buff.target == BuffTarget.ENEMY)
        {
            addAttBuffMgr.Add(buff, this);
        }
    }

    public virtual void LaunchBuff(int index, float time,float value)
    {
        // Through UnityEngine.Object's equality, null == this is true for a destroyed object, so
        // buffs aimed at a destroyed or dead character are dropped.
        if(null == this || isDie)
        {
            return;
        }

        BuffScript script = Singleton<ScriptMgr>.Instance.GetBuff(index);

        if (BuffTarget.SELF == script.target)
        {
            Singleton<BuffFactory>.Instance.Create(script, this, this, time, value);
        }
        else if (script.target == BuffTarget.ENEMY)
        {
            addAttBuffMgr.Add(script, this, time, value);
        }
    }

    /// <summary>
    /// Called by name from DieToIdleAni; it clears the buffs and then hands the object to the
    /// subclass's pool release.
    /// </summary>
    public virtual void ReleaseObject()
    {
        buffMgr.Clear();
        addAttBuffMgr.Clear();
        ReleasePoolMgr();
    }

    protected virtual void ReleasePoolMgr()
    {
    }


    public void AddDefPer(float value)
    {
        // Each Add* method changes the live stat in info and records the same delta in addinfo.
        addinfo.defPer += value;
        info.defPer += value;
    }
    public void AddDef(float value)
    {
        addinfo.def += value;
        info.def += value;
    }
    public void AddCriChance(float value)
    {
        addinfo.crichance += value;
        info.crichance += value;
    }
    public void AddAtt(float value)
    {
        addinfo.att += value;
        info.att += value;
    }
    public void AddAutoAttTime(float value)
    {
        addinfo.autoAttTime += value;
        info.autoAttTime += value;
    }
    public void AddGold(float value)
    {
        addinfo.gold += value;
        info.gold += value;
    }

    public void AddPenetrate(float value)
    {
        addinfo.penetrate += value;
        info.penetrate += value;
    }

    public void AddAvoid(float value)
    {
        addinfo.avoid += value;
        info.avoid += value;
    }

    public void AddCritical(float value)
    {
        addinfo.critical += value;
        info.critical += value;
    }

    public void AddAttSpd(float value)
    {
        addinfo.attspd += value;
        info.attspd += value;
    }

    public void AddHp(float value)
    {
        // Raises current and maximum HP by the same amount and refreshes the bar; AddMaxHp changes
        // only the maximum and leaves the bar alone.
        addinfo.hp += value;
        info.hp += value;
        info.maxHp += value;
        SetHpBar();
    }

    public void AddMaxHp(float value)
    {
        addinfo.maxHp += value;
        info.maxHp += value;
    }

    public void AddPotionTimeA(float value)
    {
        addinfo.potionTimeA += value;
        info.potionTimeA += value;
    }

    public void AddPotionTimeB(float value)
    {
        addinfo.potionTimeB += value;
        info.potionTimeB += value;
    }

    public void AddPotionTimeC(float value)
    {
        addinfo.potionTimeC += value;
        info.potionTimeC += value;
    }

    public void AddPotionPerA(float value)
    {
        addinfo.potionPerA += value;
        info.potionPerA += value;
    }

    public void AddPotionPerB(float value)
    {
        addinfo.potionPerB += value;
        info.potionPerB += value;
    }

    public void AddPotionPerC(float value)
    {
        addinfo.potionPerC += value;
        info.potionPerC += value;
    }

    public void AddDiaPer(float value)
    {
        addinfo.diaPer += value;
        info.diaPer += value;
    }

    public void AddAdNpcTime(float value)
    {
        addinfo.adNpcTime += value;
        info.adNpcTime += value;
    }

    protected void SetInitHp()
    {
        // Fills HP to the maximum; SetHp() with 0 then refreshes the bar and reruns the skill HP
        // checks.
        info.hp = maxHp;
        SetHp();
    }

    public void RemoveSkill(SkillProgress skill)
    {
        skillprogress.Remove(skill);
    }

    public virtual void ResetInfo()
    {
    }

    public virtual void Upgrade()
    {
    }
    public virtual Vector3 GetDestPosition(Vector3 sourcePosition)
    {
        return position;
    }

    public void LaunchAttText(string s, Color color)
    {
        EffectMgr.Instance.LaunchAttText(WorldCanvas, s, color, false);
    }

    public void SkillCool(float curr, float max)
    {
        if (null != coolBar)
        {
            // The fill is the fraction of cooldown passed in: curr 2 with max 8 gives 0.25.
            coolBar.fillAmount = curr / max;
        }
    }

    public void AttackTarget()
    {
        // Every current target is hit at its own position for GetTotalDamage.
        targetList.ForEach(t => { OnHit(t, t.position);});
    }

    public virtual void PlayAnimation(CharState state)
    {
        switch (state)
        {
            case CharState.IDLE:
                break;
            case CharState.ATTACK:
                break;
            case CharState.MOVE:
                break;
            case CharState.SKILL:
                break;
            case CharState.DEAD:
                break;
            case CharState.STUN:
                break;
        }
    }

    public virtual void AttStart()
    {
        
    }

    public virtual void AttEnd()
    {
        
    }

    public virtual void SkillEnd()
    {

    }

    public virtual void Knockback(Vector2 v)
    {
        // The move is applied directly to the transform, with a z offset of 0.
        Vector3 offset = v;
        position += offset;
    }

    public virtual void StartAutoAtt()
    {
        
    }

    public CharScript Script
    {
        get { return script; }
    }

    public float currHp
    {
        get { return info.hp; }
        set { info.hp = value; }
    }

    public float maxHp
    {
        get { return info.maxHp; }
        set { info.maxHp = value; }
    }

    public float hpRate
    {
        get
        {
            // HP as a fraction of the maximum, which SetHp hands to each skill progress check.
            return currHp / maxHp;
        }
    }

    public Vector3 position
    {
        get { return transform.position; }
        set { transform.position = value; }
    }

    public Quaternion rotation
    {
        get { return transform.rotation; }
        set { transform.rotation = value; }
    }
    public Animator ani;

    protected virtual void Awake()
	{
        // The state manager is created before anything else so that ChangeState and CurrState work
        // once Awake has run.
        stateMgr = new CharacterStateMgr(this);
        stateMgr.Initialize();

        //Skill Effect
        buffMgr = GetComponent<BuffMgr>();

        //CharObject effect
        addAttBuffMgr = GetComponent<AddAttBuffMgr>();

        spriteArr = GetComponentsInChildren<SpriteRenderer>();

        rb = GetComponentInChildren<Rigidbody2D>();
        cir2d = GetComponentInChildren<CircleCollider2D>();
        tagEvent = GetComponentInChildren<TagEvent>();
        if (null != tagEvent)
        {
            tagEvent.Init(this);
        }
        ani = GetComponentInChildren<Animator>();

        damageColor = Color.red;

        // The HP bar is bound only when a "WorldCanvas" child with an "hp" child holding an Image
        // exists; otherwise SetHpBar does nothing.
        WorldCanvas = transform.Find("WorldCanvas");

        if(null != WorldCanvas)
        {
            Transform hp = WorldCanvas.transform.Find("hp");
            if (null != hp)
            {
                hpBar = hp.GetComponent<Image>();
            }
        }
        // Picks the first SpriteRenderer found among the children, while spriteArr holds all of
        // them.
        sr = GetComponentInChildren<SpriteRenderer>();
    }

    public bool IsValidSkill()
    {
        // A new skill is refused while casting, while using a skill or while stunned.
        if(CurrState() == CharState.CASTING || CurrState() == CharState.SKILL || CurrState() == CharState.STUN)
        {
            return false;
        }
        return true;
    }
    public CharState CurrState()
    {
        return stateMgr.currIndex;
    }
    protected virtual void Update()
    {
        if (null != stateMgr)
        {
            stateMgr.Update();
        }

        // info stays null until SetInfo runs, so viewHp is mirrored only after that.
        if (null != info)
        {
            viewHp = currHp;
        }
        
    }

    /// <summary>
    /// Advances every skill progress once per frame until the character dies; this coroutine is not
    /// started here.
    /// </summary>
    protected IEnumerator SkillProgress()
    {
        while(!isDie)
        {
            for(int i =0;i< skillprogress.Count;++i)
            {
                skillprogress[i].Update();
            }
            yield return null;
        }
    }

    public virtual void Initialize()
    {
        CancelInvoke();
        isDie = false;

        // The order matters: SetSkill and SetInfo read the script that ScriptInit sets, and SetHp
        // needs the info that SetInfo creates.
        ScriptInit();
        SetSkill();
        SetInfo();
        SetHp();
        destTarget = null;
         
        buffMgr.Clear();
        addAttBuffMgr.Clear();
        

        RevertColor();
        ChangeState(CharState.IDLE);

        if(null != ani)
        {
            // Passes the attack-speed stat to the Animator's "attspd" float parameter.
            ani.SetFloat("attspd", info.attspd);
        }
    }

    public virtual void ScriptInit()
    {
        SetScript(Singleton<ScriptMgr>.Instance.charScript[scriptIndex]);
    }

    public void SetInfo()
    {
        // Only attack speed, speed, auto-attack time and HP come from the script; every other stat
        // keeps CharInfo's initial value, and addinfo starts empty.
        info = new CharInfo();
        info.attspd = script.attspd;
        info.speed = script.spd;
        info.autoAttTime = script.autoAttTime;

        info.hp = script.hp;
        info.maxHp = script.hp;
        addinfo = new CharInfo();
    }
    public virtual float GetTotalDamage()
    {
        float att = info.att;

        bool isBuff = buffMgr.IsActive(BuffType.ATT);
        if(isBuff)
        {
            // An active ATT buff doubles the base attack.
            att *= 2.0f;
        }

        // The skill's att is a percentage: att 50, doubled by the buff to 100, with a skill att of
        // 150 gives 100 × 150 × 0.01 = 150.
        float totalDamage = att * currSkill.att * 0.01f;

        return totalDamage;
    }

    public bool GetCritical()
    {
        // A zero or negative crit chance skips the roll.
        if(info.crichance > 0)
        {
            return Util.Rand(info.crichance);
        }
        else
        {
            return false;
        }
    }

    public bool ChangeState(CharState state, object[] ar = null)
    {
        if (isDie)
        {
            return false;
        }
        stateMgr.ChangeState(state, ar);
        return true;
    }

    public void SetScript(CharScript charScript)
    {
        script = charScript;
        //Character's Script
        proj = script.proj;
    }

    protected List<SkillProgress> skillprogress = new List<SkillProgress>();

    /// <summary>
    /// Rebuilds the progress list from the character's skill scripts. TIMER entries get a
    /// SkillTimer and CHECKHP entries get a SkillCheckHp; other types stay usable in skills but are
    /// not tracked. The list needs at least one entry, because skills[0] becomes the current skill.
    /// </summary>
    public virtual void SetSkill()
    {
        List<SkillScript> list = Singleton<ScriptMgr>.Instance.GetSkillScript(script.skill);
        skillprogress.Clear();
        for (int i = 0; i < list.Count; ++i)
        {
            SkillScript listscript = list[i];
            switch (listscript.type)
            {
                case SkillProgressType.TIMER:
                skillprogress.Add(new SkillTimer(this, listscript));
                break;
                case SkillProgressType.CHECKHP:
                skillprogress.Add(new SkillCheckHp(this, listscript));
                break;
            }
        }
        skills = list;
        ChangeSkill(skills[0]);
    }
    public BaseCharacter destTarget;
    protected SpriteRenderer sr;
    private TagEvent tagEvent;

    public void SetDestTarget(BaseCharacter t)
    {
        destTarget = t;
    }
}
