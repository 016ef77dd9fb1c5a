/*
 * A second marker attribute, likewise carrying no data of its own.
 */
using UnityEngine;
using System;

public class EditorGUIAttributeWindow2 : System.Attribute {
    public EditorGUIAttributeWindow2() {

    }
}
