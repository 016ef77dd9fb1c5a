/*
 * Attribute holding a single string, str, which stays null unless set.
 */
using UnityEngine;
using System;
public class EditorGUIAttributeEnumType : System.Attribute {
public string str;

public EditorGUIAttributeEnumType() {
   
}
}
