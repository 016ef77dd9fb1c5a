/*
 * Base dialog component: Show and Close toggle the window and optional background through the
 * private Visible setter, then run the caller's callback. Subclasses fill in content by overriding
 * Build with a DialogData.
 */
using System.Collections;
using UnityEngine;

public class DialogController : MonoBehaviour
{
    public Transform window;
    public GameObject bg;

    public bool Visible
    {
        get
        {
            return window.gameObject.activeSelf;
        }

        private set
        {
            window.gameObject.SetActive(value);
            if (bg != null)
            {
                bg.SetActive(value);
            }
        }
    }

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
    }

    /// <summary>
    /// Nothing is awaited before the yield break, so the visibility change and the callback both
    /// happen during the StartCoroutine call itself.
    /// </summary>
    IEnumerator OnEnter(System.Action callback)
    {
        Visible = true;

        if (callback != null)
            callback();

        yield break;
    }

    IEnumerator OnExit(System.Action callback)
    {
        Visible = false;

        if (callback != null)
            callback();

        yield break;
    }

    public virtual void Build(DialogData data)
    {
        // 자식에서 할당됨
    }

    public void Show(System.Action callback)
    {
        StartCoroutine(OnEnter(callback));
    }

    public void Close(System.Action callback)
    {
        StartCoroutine(OnExit(callback));
    }
}
