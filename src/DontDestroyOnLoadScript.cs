/*
 * Keeps this component's GameObject alive across scene loads.
 */
using UnityEngine;

public class DontDestroyOnLoadScript : MonoBehaviour 
{
    void Awake() 
    {
        DontDestroyOnLoad(this);
    }
}
