/*
 * Lazily created single instance for plain classes: the first Instance access constructs T with
 * its parameterless constructor, and every later access returns that same object.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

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
