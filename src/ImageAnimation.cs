/*
 * Cycles an Image through arr, showing one frame every timeInit seconds; when isOnce is set, it
 * plays through once and then deactivates.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageAnimation : MonoBehaviour 
{
    public Sprite [] arr;
    Image image;
    float time;
    int index;
    int max;

    public bool isOnce;
    public float timeInit = 0.02f;

    void Awake() 
    {
        image = GetComponent<Image>();
        max = arr.Length;
    }

    void OnEnable()
    {
        image.sprite = arr[0];
        // index is not reset here, so after a re-enable, arr[0] shows for one interval and then
        // playback continues from where it stopped.
        time = timeInit;
    }

    void Update() 
    {
        time -= Time.deltaTime;
        if (time <= 0)
        {
            // This shows arr[index] and then advances; with 4 sprites the frames run 0,1,2,3,0 and
            // so on, and the default 0.02 s gives 50 frames per second.
            image.sprite = arr[index++];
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
