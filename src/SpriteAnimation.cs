/*
 * Cycles a SpriteRenderer through arr, showing one frame every timeInit seconds, and can play only
 * once before deactivating; disabling rewinds it to the first frame.
 */
using UnityEngine;

public class SpriteAnimation : MonoBehaviour 
{
    public Sprite [] arr;
    SpriteRenderer sp;
    float time;
    int index;
    int max;

    public bool isOnce;
    public float timeInit = 0.02f;

    void Awake() 
    {
        sp = GetComponent<SpriteRenderer>();
        max = arr.Length;
    }

    void OnDisable()
    {
        sp.sprite = arr[0];
        // Resetting here means every enable restarts from frame 0 with a full interval.
        index = 0;
        time = timeInit;
    }

    void Update() 
    {
        time -= Time.deltaTime;
        if (time <= 0)
        {
            // This shows arr[index] and then advances; after the last frame index wraps to 0, so
            // with 4 sprites the frames run 0,1,2,3,0 and so on.
            sp.sprite = arr[index++];
            if (index >= max)
            {
                if (isOnce)
                {
                    gameObject.SetActive(false);
                }
                index = 0;
            }
            time = timeInit;     
        }   
    }

}
