/*
 * XML helpers. The static Save and LoadFromFile round-trip an object through XmlSerializer on
 * disk. XmlLoad fills a list of records from a Resources text asset. SetField turns one string
 * into a typed field value for both XmlLoad and ScriptLoader.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System;
using System.Reflection;


public class XmlSerialize
{
    public XmlSerialize() {
    
    }
    /// <summary>
    /// FileMode.Create overwrites an existing file. The serializer is built from o's runtime type,
    /// so o must not be null.
    /// </summary>
    public static void Save(string fileName, object o) {
        using (FileStream stream = new FileStream(fileName, FileMode.Create)) {
            XmlSerializer xmlSerial = new XmlSerializer(o.GetType());
            xmlSerial.Serialize(stream, o);
        }
    }

    /// <summary>
    /// Returns object for the caller to cast to t. Throws if the file is missing.
    /// </summary>
    public static object LoadFromFile(string fileName, Type t) {
        using (FileStream stream = new FileStream(fileName, FileMode.Open)) {
            XmlSerializer xmlSerial = new XmlSerializer(t);
            return xmlSerial.Deserialize(stream);
        }
    }

    public void XmlLoad<T>(List<T> scripts, string scriptName, string addfolder = "") where T : new() {
        // Clears the list first, so afterwards it holds only this asset's records.
        scripts.Clear();
        #region xml로딩
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        TextAsset asset = (TextAsset)Resources.Load("Xml/" + addfolder + scriptName);
        xmlDoc.LoadXml(asset.text);

        XmlNodeList infoNodes = xmlDoc.SelectNodes("Root/info");
       
        FieldInfo[] fieldinfos = typeof(T).GetFields();
        foreach (XmlNode xmlnode in infoNodes) {
            XmlNodeList xmlNodeList = xmlnode.SelectNodes("*");
            T script = new T();
            // Child elements map to fields by position, not by name: the i-th element fills the
            // i-th field from GetFields. Its value comes from an attribute named like the element,
            // e.g. <att att="5"/>. More children than fields throws an index error.
            for (int i = 0; i < xmlNodeList.Count; i++) {
                XmlElement element =xmlNodeList[i] as XmlElement;
                string str = element.GetAttribute(element.Name);
                if (str == null)
                    str = string.Empty;
                SetField(str, fieldinfos[i], script);
            }
            scripts.Add(script);
        }
        #endregion
    }

    /// <summary>
    /// Parses str by the field's type: float, int, string, bool, enum names, Vector2, Vector3 and
    /// RGBA colors. A parse error throws, and fields of other types are left unchanged.
    /// </summary>
    public void SetField(string str, FieldInfo field, object script) {
        Type type = field.FieldType;

        if (typeof(float).Equals(type)) {
            float value = float.Parse(str);
            field.SetValue(script, value);

        } else if (typeof(int).Equals(type)) {
            int value = int.Parse(str);
            field.SetValue(script, value);

        } else if (typeof(string).Equals(type)) {
            field.SetValue(script, str);

        } else if (typeof(bool).Equals(type)) {
            bool value = bool.Parse(str);
            field.SetValue(script, value);

        } else if (type.IsEnum) {
            object value = Enum.Parse(type, str);
            field.SetValue(script, value);

        } else if (typeof(Vector3).Equals(type)) {
            Vector3 value = XmlUtil.StringToVector3(str);
            field.SetValue(script, value);

        } else if (typeof(Vector2).Equals(type)) {
            Vector2 value = XmlUtil.StringToVector2(str);
            field.SetValue(script, value);

        } else if (typeof(Color).Equals(type)) {
            Color value = XmlUtil.ParseColor(str);
            field.SetValue(script, value);
        }
    }
}
