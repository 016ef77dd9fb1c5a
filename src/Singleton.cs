using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

/// <summary>
/// Lazily created plain singleton; creation is not locked against other threads.
/// </summary>
public class Singleton<T> where T : class, new()
{
    static T instance;

    public static T Instance
    {
        get
        {
            if( instance == null )
                instance = new T();

            return instance;
        }
    }
}

/// <summary>
/// Lazy MonoBehaviour singleton that uses a scene object of type T or creates a new GameObject for
/// it.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if( instance == null ) {
                instance = FindObjectOfType( typeof( T ) ) as T;

                // With no instance in the scene, an empty GameObject named after T is made to hold
                // it.
                if( instance == null ) {
                    GameObject singleton = new GameObject();
                    singleton.name = typeof( T ).ToString();
                    instance = singleton.AddComponent<T>();
                }

                return instance;
            }
            else
                return instance;
        }
    }

}
