/*
 * Finds every ProjChild under this object once in Awake. On Init, it reactivates each one and
 * gives them all the same speed, range and start position.
 */
using System;
using UnityEngine;

public class ProjNotifyChild : MonoBehaviour
{
    ProjChild[] moves;

    void Awake()
    {
        moves = GetComponentsInChildren<ProjChild>();
    }

    public void Init(float _speed, float _range, Vector3 v)
    {
        // The children are reactivated first because each ProjChild deactivates itself when its
        // range runs out.
        Array.ForEach(moves, m => m.gameObject.SetActive(true));
        Array.ForEach(moves, m => m.Init(_speed, _range, v));
    }
}
