/*
 * Parsers that turn text into ints, enums, Vector2, Vector3 and Color values;
 * XmlSerialize.SetField uses the vector and color ones.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Security.Policy;

public static class XmlUtil {
  
    public static int IntParser(string str) {
        int result = 0;
        result = int.Parse(str);
        return result;
    }

    public static Vector3 Vec3Parser(string str) {
        return StringToVector3(str);
    }


    public static T EnumParser<T>(string str) {
        return (T)Enum.Parse(typeof(T), str);
    }

    /// <summary>
    /// Drops one pair of enclosing parentheses and splits on commas, so "(1, 2, 3)" and "1,2,3"
    /// both give (1, 2, 3). Fewer than three parts throws.
    /// </summary>
    public static Vector3 StringToVector3(string str) {
        if (str.StartsWith("(") && str.EndsWith(")")) {
            str = str.Substring(1, str.Length - 2);
        }
        // 2. , 로 split
        string[] sArray = str.Split(',');
        // 3.result 에 담기.
        Vector3 result = new Vector3(float.Parse(sArray[0]), float.Parse(sArray[1]), float.Parse(sArray[2]));
        return result;
    }

    /// <summary>
    /// Same steps as StringToVector3, but needs two parts.
    /// </summary>
    public static Vector2 StringToVector2(string str) {
        if (str.StartsWith("(") && str.EndsWith(")")) {
            str = str.Substring(1, str.Length - 2);
        }
        // 2. , 로 split
        string[] sArray = str.Split(',');
        // 3.result 에 담기.
        Vector2 result = new Vector2(float.Parse(sArray[0]), float.Parse(sArray[1]));
        return result;
    }

    /// <summary>
    /// Expects the text Color.ToString produces. Cuts the first four characters, strips the
    /// parentheses and sets values in r, g, b, a order. Missing trailing values keep Color.black's,
    /// so alpha stays 1; a fifth value throws.
    /// </summary>
    public static Color ParseColor(string str) {
        //RGBA( 
        str = str.Remove(0, 4);
        if (str.StartsWith("(") && str.EndsWith(")")) {
            str = str.Substring(1, str.Length - 2);
        }
        // 2. , 로 split
        string[] sArray = str.Split(',');
        // 3.result 에 담기.
        Color result = Color.black;
        for (int i = 0; i < sArray.Length; ++i) {
            result[i] = float.Parse(sArray[i]);
        }
        return result;
    }

}
