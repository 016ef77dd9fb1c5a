/*
 * Base game-mode singleton whose virtual hooks subclasses override to react to player, NPC and
 * boss events. GameStart runs Init, then sets isGaming; GameEnd clears it and halts this
 * component's coroutines and Invoke calls. A player death goes to Failed, which, like Clear, asks
 * the GameMgr singleton to end the game.
 */
using UnityEngine;

public class BaseGameMode : SingletonMonoBehaviour<BaseGameMode>
{
    protected bool isGaming = false;

    protected GameModeType mode;

    protected IdPool idPool = new IdPool();

    public Vector2 cage = new Vector2(2f, 10f);

    public virtual void AdNpcDie()
    {

    }

    public virtual void PlayerDie(BaseCharacter player)
    {
        Failed();
    }

    public virtual Vector3 GetSpawnPosition(Vector3 position)
    {
        // Only y changes: Util.Rand picks it from cage.x to cage.y (2 to 10 by default), while x
        // and z stay as passed in.
        position.y = Util.Rand(cage.x, cage.y);
        return position;
    }

    public virtual bool IsEndSpawn()
    {
        return false;
    }

    public virtual void BossDie(BaseCharacter boss)
    {

    }

    public virtual void AddNpc(BaseCharacter npc)
    {

    }

    public virtual void NpcDie(BaseCharacter npc)
    {

    }

    protected virtual void Init()
    {

    }

    public virtual void GameEnd()
    {
        isGaming = false;
        StopAllCoroutines();
        CancelInvoke();
    }

    public virtual void GameStart()
    {
        Init();
        isGaming = true;
    }

    public virtual void Clear()
    {
        SingletonMonoBehaviour<GameMgr>.Instance.GameEnd();        
    }

    public virtual void Failed()
    {
        SingletonMonoBehaviour<GameMgr>.Instance.GameEnd();        
    }
}
