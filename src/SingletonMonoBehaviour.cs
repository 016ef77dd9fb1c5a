using UnityEngine;

/// <summary>
/// Lazily finds the single component of type T in the scene, or creates a GameObject for it; extra
/// copies destroy themselves in Awake.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{

    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));

                // With no instance in the scene, an empty GameObject named after T is made to hold
                // it.
                if (instance == null)
                {
                    GameObject singleton = new GameObject();
                    singleton.name = typeof(T).ToString();
                    instance = singleton.AddComponent<T>();
                }
            }

            return instance;
        }
    }

    protected virtual void Awake()
    {
        // If our instance isn't set, set it now
        if (instance == null)
        {
            instance = this as T;
        }
        else if (transform.gameObject != instance.gameObject)
        {
            // If we aren't equal to the current instance, destroy ourself
            // Allows us to not break execution flow with an error
            Destroy(gameObject);
        }

    }

    /// <summary>
    /// Only the registered instance clears the static field, so a destroyed duplicate leaves it
    /// intact.
    /// </summary>
    protected virtual void OnDestroy()
    {
        // Perform a null check to not remove the instance of a new instance
        // This could occur if our instance was a duplicate and we destroyed ourself
        if (instance != null && instance.gameObject == gameObject)
        {
            instance = null;
        }
    }
}
