/*
 * Tab controller: Awake gives each child ButtonOnOffArrUI its index and a highlight colour, and
 * OnClicked highlights that button and shows only the panel at the same index.
 */
using System;
using UnityEngine;

public class ButtonOnOffArrMgrUI : MonoBehaviour
{
    ButtonOnOffArrUI[] btns;
    public GameObject [] panels;
    public Color color = Color.cyan;

    void Awake() 
    {
        btns = GetComponentsInChildren<ButtonOnOffArrUI>();
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].Init(i, color, this );
        }
    }

    /// <summary>
    /// panels must follow the same order as the child buttons, because one index selects both the
    /// button and the panel.
    /// </summary>
    public void OnClicked( int index )
    {
        Array.ForEach( btns, (b) => 
        {
            b.DeActive();
        });
        btns[index].Active();
        Array.ForEach( panels, (b) => 
        {
            b.SetActive(false);
        });
        panels[index].SetActive(true);
    }
}
