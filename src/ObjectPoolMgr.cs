/*
 * Persistent singleton that owns every object pool, keeping one dictionary per category keyed by
 * script index. Each category has a root GameObject, and every pool gets its own parent object
 * under that root. Pools are created lazily by the Get methods or ahead of time by the Preload
 * methods, both of which read prefab names from ScriptMgr tables. Every pool is built through
 * AddPool or AddPathPool, which preloads it before registering it. ReleaseAll resets EffectMgr and
 * then returns every in-use object, releasing projectiles last through ReleaseAllProj.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolMgr : SingletonMonoBehaviour<ObjectPoolMgr>
{
    /// <summary>
    /// Guards PreloadEffAll so the full effect preload runs only once for the lifetime of this
    /// object.
    /// </summary>
    bool isLoadedEff;
    /// <summary>
    /// These category roots are created in Awake. AddPool builds each Resources path from the
    /// root's name, so renaming a root changes which prefab path is loaded.
    /// </summary>
    GameObject sumCharRoot, charRoot, npcRoot;
    GameObject adNpcRoot;
    GameObject projRoot, effRoot;
    public Dictionary<int, ObjectPool> sumCharList = new Dictionary<int, ObjectPool>();
    public Dictionary<int, ObjectPool> charList = new Dictionary<int, ObjectPool>();
    public Dictionary<int, ObjectPool> npcList = new Dictionary<int, ObjectPool>();
    public Dictionary<int, ObjectPool> adNpcList = new Dictionary<int, ObjectPool>();
    public Dictionary<int, ObjectPool> projectileList = new Dictionary<int, ObjectPool>();
    public Dictionary<int, ObjectPool> sumProjList = new Dictionary<int, ObjectPool>();
    public Dictionary<int, ObjectPool> effectList = new Dictionary<int, ObjectPool>();
    public Dictionary<int, ObjectPool> windowBuffList = new Dictionary<int, ObjectPool>();

    void Awake()
    {
        DontDestroyOnLoad(this);

        sumCharRoot = AddParent("Summon");
        charRoot = AddParent("Character");
        npcRoot = AddParent("Npc");
        adNpcRoot = AddParent("AdNpc");
        projRoot = AddParent("Projectile");
        effRoot = AddParent("Effect");
    }
    //초기화 및 이펙트는 한번만해도된다
    public void PreloadEffAll()
    {
        if (isLoadedEff)
        {
            return;
        }
        isLoadedEff = true;
        // LoadPrefabs calls the action before its first yield, so the effects are already pooled
        // when StartCoroutine returns.
        StartCoroutine(LoadPrefabs(() => PreloadEffect()));
    }

    public void PreloadIngame()
    {
        // Character pool 0 is preloaded in every mode. NPC pool 0 is preloaded only in NORMAL
        // mode, and PVP adds nothing beyond the characters and effects.
        PreloadChar(0);
        GameModeType mode = SingletonMonoBehaviour<GameOption>.Instance.mode;
        switch (mode)
        {
            case GameModeType.PVP:
                break;
            case GameModeType.NORMAL:
                PreloadNpc(0);
                break;
        }
        PreloadEffAll();
    }
    //스킬프리로드
    //버프프리로드
    void PreloadSkill(SkillScript skill)
    {
        //projectile
        PreloadProjLink(skill.projectile);
        //effect
        PreloadEffect(skill.effect);
        PreloadEffect(skill.castingEffect);

        // A negative index means "none" throughout these tables. The buff is checked here, while
        // PreloadEffect(int) and PreloadProjLink return on negative values themselves.
        if (skill.buff >= 0)
        {
            BuffScript bs = Singleton<ScriptMgr>.Instance.buffScript[skill.buff];

            if (bs.effect >= 0)
            {
                PreloadEffect(bs.effect);
            }
            if (bs.casterEffect >= 0)
            {
                PreloadEffect(bs.casterEffect);
            }
        }
    }
    void PreloadProjLink(int index)
    {
        // Walks the projectile links depth first. For example, if projectile 3 has linkProj 4 and
        // collLinkProj -1, it pools 3 and its effects, then 4 and its effects, and stops at -1.
        if (index < 0)
        {
            return;
        }
        PreloadProjectile(index);
        ProjectileScript ps = Singleton<ScriptMgr>.Instance.projectileScript[index];

        if (ps.effect >= 0)
        {
            PreloadEffect(ps.effect);
        }

        if (ps.collEffect >= 0)
        {
            PreloadEffect(ps.collEffect);
        }

        PreloadProjLink(ps.linkProj);
        PreloadProjLink(ps.collLinkProj);
    }
    IEnumerator LoadPrefabs(Action func)
    {
        func();
        yield return null;
    }

    public void ReleaseAllProj()
    {
        foreach (KeyValuePair<int, ObjectPool> pair in projectileList)
        {
            pair.Value.ReleaseAll();
        }
        foreach (KeyValuePair<int, ObjectPool> pair in sumProjList)
        {
            pair.Value.ReleaseAll();
        }
    }

    public void ReleaseAll()
    {
        SingletonMonoBehaviour<EffectMgr>.Instance.Init();

        foreach (KeyValuePair<int, ObjectPool> pair in charList)
        {
            pair.Value.ReleaseAll();
        }
        foreach (KeyValuePair<int, ObjectPool> pair in npcList)
        {
            pair.Value.ReleaseAll();
        }
        foreach (KeyValuePair<int, ObjectPool> pair in sumCharList)
        {
            pair.Value.ReleaseAll();
        }
        foreach (KeyValuePair<int, ObjectPool> pair in adNpcList)
        {
            pair.Value.ReleaseAll();
        }
        foreach (KeyValuePair<int, ObjectPool> pair in effectList)
        {
            pair.Value.ReleaseAll();
        }
        foreach (KeyValuePair<int, ObjectPool> pair in windowBuffList)
        {
            pair.Value.ReleaseAll();
        }
        // ReleaseAllProj releases both the projectile pools and the summon projectile pools.
        ReleaseAllProj();
    }

    public void PreloadWindowBuff()
    {
        GameObject windowBuffRoot = AddParent("WindowBuff");
        // The pool is registered under key 0 and loads the Resources path WindowBuff/WindowBuff.
        AddPool<ObjectPool>(windowBuffRoot, "WindowBuff", 0, windowBuffList);
    }

    public void PreloadChar(int index)
    {
        // Returns early for an existing pool because AddPool uses Dictionary.Add, which throws on
        // a duplicate key.
        if (charList.ContainsKey(index))
        {
            return;
        }
        List<CharScript> scriptList = Singleton<ScriptMgr>.Instance.charScript;
        CharScript sc = scriptList[index];
        // The pool is stored under sc.index but looked up by list position. Every CharScript's
        // index must therefore equal its position in its list, or the Get methods fail on the
        // lookup after creating the pool.
        AddPool<CharObjectPool>(charRoot, sc.prefab, sc.index, charList, 1);
    }
    public ObjectPool GetSumChar(int index)
    {
        if (sumCharList.ContainsKey(index))
        {
            return sumCharList[index];
        }
        List<CharScript> scriptList = Singleton<ScriptMgr>.Instance.sumCharScript;
        CharScript sc = scriptList[index];
        AddPool<CharObjectPool>(sumCharRoot, sc.prefab, sc.index, sumCharList, 1);
        return sumCharList[index];
    }
    public ObjectPool GetChar(int index)
    {
        if (charList.ContainsKey(index))
        {
            return charList[index];
        }
        List<CharScript> scriptList = Singleton<ScriptMgr>.Instance.charScript;
        CharScript sc = scriptList[index];

        AddPool<CharObjectPool>(charRoot, sc.prefab, sc.index, charList, 1);
        return charList[index];
    }

    public ObjectPool GetAdNpc(int index)
    {
        if (adNpcList.ContainsKey(index))
        {
            return adNpcList[index];
        }
        List<CharScript> scriptList = Singleton<ScriptMgr>.Instance.adNpcScript;
        CharScript sc = scriptList[index];

        AddPool<CharObjectPool>(adNpcRoot, sc.prefab, sc.index, adNpcList, 1);
        return adNpcList[index];
    }
    public ObjectPool GetNpc(int index)
    {
        if (npcList.ContainsKey(index))
        {
            return npcList[index];
        }
        List<CharScript> scriptList = Singleton<ScriptMgr>.Instance.npcScript;
        CharScript sc = scriptList[index];

        AddPool<CharObjectPool>(npcRoot, sc.prefab, sc.index, npcList, 1);
        return npcList[index];
    }
    public void PreloadNpc(int index)
    {
        if (npcList.ContainsKey(index))
        {
            return;
        }
        List<CharScript> scriptList = Singleton<ScriptMgr>.Instance.npcScript;
        CharScript sc = scriptList[index];

        AddPool<CharObjectPool>(npcRoot, sc.prefab, sc.index, npcList, 1);
    }
    void PreloadProjectile(int index)
    {
        if (projectileList.ContainsKey(index))
        {
            return;
        }
        List<ProjectileScript> scriptList = Singleton<ScriptMgr>.Instance.projectileScript;
        ProjectileScript sc = scriptList[index];
        // Preloaded projectile pools start with five instances, while GetProjectile creates pools
        // with the default two.
        AddPool<ProjObjectPool>(projRoot, sc.prefab, sc.index, projectileList, 5);
    }
    public ObjectPool GetSumProjectile(int index)
    {
        if (sumProjList.ContainsKey(index))
        {
            return sumProjList[index];
        }
        List<ProjectileScript> scriptList = Singleton<ScriptMgr>.Instance.sumProjScript;
        ProjectileScript sc = scriptList[index];
        // Summon projectiles go through AddPathPool with an explicit Projectile/ path, so only the
        // pool's parent sits under the projectile root. The pool itself is kept in sumProjList.
        AddPathPool<ProjObjectPool>(projRoot, "Projectile/" + sc.prefab, sc.prefab, sc.index, sumProjList);
        return sumProjList[index];
    }
    public ObjectPool GetProjectile(int index)
    {
        if (projectileList.ContainsKey(index))
        {
            return projectileList[index];
        }
        List<ProjectileScript> scriptList = Singleton<ScriptMgr>.Instance.projectileScript;
        ProjectileScript sc = scriptList[index];
        AddPool<ProjObjectPool>(projRoot, sc.prefab, sc.index, projectileList);
        return projectileList[index];
    }

    void PreloadEffect()
    {
        // Pools every effect in the ScriptMgr table and skips ids already pooled by
        // PreloadEffect(int), so Dictionary.Add never meets a duplicate key.
        List<EffectScript> scriptList = Singleton<ScriptMgr>.Instance.effectScript;
        for (int i = 0; i < scriptList.Count; i++)
        {
            EffectScript es = scriptList[i];
            if (effectList.ContainsKey(es.index))
            {
                continue;
            }
            AddPool<EffObjectPool>(effRoot, es.prefab, es.index, effectList);
        }
    }
    void PreloadEffect(int index)
    {
        if (index < 0)
        {
            return;
        }
        if (effectList.ContainsKey(index))
        {
            return;
        }
        List<EffectScript> scriptList = Singleton<ScriptMgr>.Instance.effectScript;
        // Looks the effect up by list position but registers it under es.index, so the same
        // position-equals-index rule as for characters applies.
        EffectScript es = scriptList[index];
        AddPool<EffObjectPool>(effRoot, es.prefab, es.index, effectList);
    }
    GameObject AddParent(string rootName)
    {
        GameObject root = new GameObject(rootName);
        // Parenting each root to this persistent object keeps the pooled objects alive across
        // scene loads.
        root.transform.SetParent(transform);
        return root;
    }
    /// <summary>
    /// Works like AddPool but uses prefabPath exactly as given, without prepending the root's name.
    /// prefabName only names the pool's parent object.
    /// </summary>
    void AddPathPool<T>(GameObject root, string prefabPath, string prefabName, int index, Dictionary<int, ObjectPool> objectList, int size = 2) where T : ObjectPool, new()
    {
        T newObject = new T();
        newObject.prefabName = prefabPath;
        newObject.poolSize = size;
        GameObject parent = new GameObject(prefabName);
        newObject.parent = parent.transform;
        parent.transform.SetParent(root.transform);
        // PreloadPool runs before registration, so if loading throws, the pool is never added and
        // the next Get tries to create it again.
        newObject.PreloadPool(index);
        objectList.Add(index, newObject);
    }
    void AddPool<T>(GameObject root, string prefabName, int index, Dictionary<int, ObjectPool> objectList, int size = 2) where T : ObjectPool, new()
    {
        T newObject = new T();
        // For example, root Effect and prefab Fire give the Resources path Effect/Fire and a
        // parent object named Fire.
        newObject.prefabName = root.name + "/" + prefabName;
        newObject.poolSize = size;
        GameObject parent = new GameObject(prefabName);
        newObject.parent = parent.transform;
        parent.transform.SetParent(root.transform);
        newObject.PreloadPool(index);
        objectList.Add(index, newObject);
    }
    void AddPool<T>(GameObject root, string prefabPath, string prefabName, int listindex, int index, Dictionary<int, ObjectPool> objectList, int size = 2) where T : ObjectPool, new()
    {
        T newObject = new T();
        // This overload keys the dictionary by listindex but passes index to PreloadPool.
        // prefabPath is joined to prefabName with no separator, so root Character, path Boss/ and
        // name A give Character/Boss/A.
        newObject.prefabName = root.name + "/" + prefabPath + prefabName;
        newObject.poolSize = size;
        GameObject parent = new GameObject(prefabName);
        newObject.parent = parent.transform;
        parent.transform.SetParent(root.transform);
        newObject.PreloadPool(index);
        objectList.Add(listindex, newObject);
    }
}
