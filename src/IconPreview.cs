/*
 * Unity component that, on Awake, builds one child UI Image per sprite in icons under its own
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconPreview : MonoBehaviour
{
    public Sprite[] icons;
    /// <summary>
    /// Holds only the most recently created child, since each loop pass overwrites it.
    /// </summary>
    GameObject icon;

    void Awake()
    {
        // An empty array creates no children; a null array throws here.
        for(int i = 0; i < icons.Length; i++)
        {
            // Children are named by array position, so icons[2] becomes "icon2".
            icon = new GameObject("icon"+i);
            icon.transform.SetParent(this.gameObject.transform);
            icon.AddComponent<RectTransform>();
            icon.AddComponent<Image>();
            icon.GetComponent<Image>().sprite = icons[i];
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
