/*
 * Uses DOTween to grow the object to 103% of its size over 0.1 s on pointer down and return it to
 * normal size on pointer up.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonScale : MonoBehaviour, IPointerDownHandler, IPointerUpHandler 
{
    public void OnPointerDown(PointerEventData data)
    {
        transform.DOScale(Vector3.one * 1.03f, 0.1f);   
    }

    public void OnPointerUp(PointerEventData data)
    {
        transform.DOScale(Vector3.one, 0.1f);   
    }
}
