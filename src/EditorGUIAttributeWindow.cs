/*
 * Marker attribute that carries no data of its own.
 */
using UnityEngine;
using System;

public class EditorGUIAttributeWindow : System.Attribute {
    public EditorGUIAttributeWindow() {
       
    }
}
