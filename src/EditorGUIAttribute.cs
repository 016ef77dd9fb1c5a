/*
 * Field attribute carrying an enable flag (default true) and a name (default empty).
 */
using UnityEngine;
using System;

//변수에 정보를 부여하기 위한

public class EditorGUIAttribute : System.Attribute {
    public bool enable;
    public string name;

    public EditorGUIAttribute() {
        enable = true;
        name = string.Empty;
    }
}
