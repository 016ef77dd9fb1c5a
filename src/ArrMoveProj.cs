/*
 * Scatters the child MoveAnimation objects each time this object is enabled. Every child is first
 * pulled to this object's position. A coroutine then activates them one at a time, giving each a
 * random position, a random speed and the shared dest, and waits a random 0 to 0.5 seconds between
 * them.
 */
using System;
using System.Collections;
using UnityEngine;

public class ArrMoveProj : MonoBehaviour
{
    [HideInInspector]
    MoveAnimation[] moves;

    /// <summary>
    /// Each range passes its x to Util.Rand as the lower bound and its y as the upper bound.
    /// </summary>
    public Vector2 randX;
    public Vector2 randY;
    public Vector2 randZ;
    public Vector3 dest;
    public Vector2 speed;

    void Awake()
    {
        moves = GetComponentsInChildren<MoveAnimation>();
    }

    void Init()
    {
        StartCoroutine(Active());
    }

    IEnumerator Active()
    {
        for (int i = 0; i < moves.Length; i++)
        {
            MoveAnimation move = moves[i];
            move.gameObject.SetActive(true);
            move.transform.position = new Vector3(Util.Rand(randX.x, randX.y), Util.Rand(randY.x, randY.y), Util.Rand(randZ.x, randZ.y));
            move.speed = Util.Rand(speed.x, speed.y);
            move.dest = dest;
            float wait = Util.Rand(0f, 0.5f);
            yield return new WaitForSeconds(wait);
        }

    }

    void OnEnable()
    {
        Array.ForEach(moves, m => m.transform.position = transform.position);
        Init();
    }
}
