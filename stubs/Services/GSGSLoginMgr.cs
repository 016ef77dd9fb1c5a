// Stand-in for the sign-in and cloud-save service: the player id comes from env KICK_PLAYER_ID
// (default "player1"); cloud save and load only log what was asked.
using System;
using UnityEngine;

public class GSGSLoginMgr : SingletonMonoBehaviour<GSGSLoginMgr>
{
    public string GetNameGPGS()
    {
        string id = Environment.GetEnvironmentVariable("KICK_PLAYER_ID");
        return string.IsNullOrEmpty(id) ? "player1" : id;
    }

    public void SaveToCloud()
    {
        Debug.Log("cloud: save asked");
    }

    public void LoadFromCloud()
    {
        Debug.Log("cloud: load asked");
    }
}
