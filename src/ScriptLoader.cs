/*
 * Reads game data tables from XML text assets under Resources/Xml into lists of script objects,
 * filling each public field by reflection. Each loader walks the entries under Root, then their
 * info children. For every public field of the target type, it looks up a child element with the
 * field's name and hands its text to XmlSerialize.SetField. A field typed List<AbilityScript> is
 * built instead from the info's list children, each filled the same way. Results are appended to
 * the caller's list without clearing it, so loading twice duplicates entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;

public class ScriptLoader {
    public ScriptLoader() {
        
    }

    /// <summary>
    /// Loads upgrade entries from Resources/Xml/&lt;scriptName&gt;, reading Root/UPGRADE nodes.
    /// Resources.Load returns null for a missing asset, so a wrong name throws at asset.text.
    /// </summary>
    public void LoadUpgrade(List<UpgradeScript> scripts, string scriptName) {
        XmlDocument doc = new XmlDocument();
        // With no resolver, the document does not fetch external resources such as DTDs or
        // entities referenced by the text.
        doc.XmlResolver = null;


        XmlSerialize sr = new XmlSerialize();
        // Field arrays are fetched once and reused for every entry. GetFields returns the public
        // fields of each type.
        FieldInfo[] fi = typeof(UpgradeScript).GetFields();
        FieldInfo[] abilityfi = typeof(AbilityScript).GetFields();


        TextAsset asset = (TextAsset)Resources.Load("Xml/" + scriptName);
        // LoadXml throws on malformed XML before any entry is added.
        doc.LoadXml(asset.text);

        XmlNodeList entries = doc.SelectNodes("Root/UPGRADE");
        // One script object per UPGRADE node, holding its constructor defaults before any field is
        // set.
        foreach (XmlNode entry in entries) {
            UpgradeScript script = new UpgradeScript();
            XmlNodeList infos = entry.SelectNodes("info");
            // When an entry has several info nodes, later ones overwrite the scalar fields they
            // contain, while list items from all of them accumulate.
            foreach (XmlNode info in infos) {
                foreach (FieldInfo f in fi) {
                    // Type.ToString renders a generic list as List`1[...] with its namespace, so
                    // this string test picks out fields typed List<AbilityScript>. Such a field
                    // then skips the normal element lookup.
                    if (f.FieldType.ToString() == "System.Collections.Generic.List`1[AbilityScript]") {
                        XmlNodeList lists = info.SelectNodes("list");
                        // Each list node becomes one AbilityScript appended to script.list in
                        // document order. An info with no list nodes adds nothing.
                        foreach (XmlNode list in lists) {
                            AbilityScript abilityScript = new AbilityScript();
                            foreach (FieldInfo abilityField in abilityfi) {
                                XmlNode n = list.SelectSingleNode(abilityField.Name);
                                // A missing element feeds the field's current value back through
                                // SetField as text, so the field keeps what the AbilityScript
                                // constructor gave it. Types SetField does not handle are left
                                // untouched either way.
                                if (n == null) {
                                    object defaultValue = abilityField.GetValue(abilityScript);
                                    sr.SetField(defaultValue.ToString(), abilityField, abilityScript);
                                    continue;
                                }
                                sr.SetField(n.InnerText, abilityField, abilityScript);
                            }
                            script.list.Add(abilityScript);
                        }
                        continue;
                    }

                    XmlNode node = info.SelectSingleNode(f.Name);
                    // Same fallback as for ability fields: an absent element leaves the field at
                    // its current value, normally the constructor default.
                    if (node == null) {
                        object defaultValue = f.GetValue(script);
                        sr.SetField(defaultValue.ToString(), f, script);
                        continue;
                    }
                    // SetField parses the text by the field's type. A malformed number, boolean or
                    // enum name throws there and stops the whole load.
                    sr.SetField(node.InnerText, f, script);
                }
            }
            scripts.Add(script);
        }


    }

    /// <summary>
    /// Same steps as LoadUpgrade, with the fixed asset Xml/summonScript and entries under
    /// Root/SUMMON.
    /// </summary>
    public void LoadSummon(List<SummonScript> scripts) {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;


        XmlSerialize sr = new XmlSerialize();
        FieldInfo[] fi = typeof(SummonScript).GetFields();
        FieldInfo[] abilityfi = typeof(AbilityScript).GetFields();


        TextAsset asset = (TextAsset)Resources.Load("Xml/summonScript");
        doc.LoadXml(asset.text);

        XmlNodeList entries = doc.SelectNodes("Root/SUMMON");
        foreach (XmlNode entry in entries) {
            SummonScript script = new SummonScript();
            XmlNodeList infos = entry.SelectNodes("info");
            foreach (XmlNode info in infos) {
                foreach (FieldInfo f in fi) {
                    if (f.FieldType.ToString() == "System.Collections.Generic.List`1[AbilityScript]") {
                        XmlNodeList lists = info.SelectNodes("list");
                        foreach (XmlNode list in lists) {
                            AbilityScript abilityScript = new AbilityScript();
                            foreach (FieldInfo abilityField in abilityfi) {
                                XmlNode n = list.SelectSingleNode(abilityField.Name);
                                if (n == null) {
                                    object defaultValue = abilityField.GetValue(abilityScript);
                                    sr.SetField(defaultValue.ToString(), abilityField, abilityScript);
                                    continue;
                                }
                                sr.SetField(n.InnerText, abilityField, abilityScript);
                            }
                            script.list.Add(abilityScript);
                        }
                        continue;
                    }

                    XmlNode node = info.SelectSingleNode(f.Name);
                    if (node == null) {
                        object defaultValue = f.GetValue(script);
                        sr.SetField(defaultValue.ToString(), f, script);
                        continue;
                    }
                    sr.SetField(node.InnerText, f, script);
                }
            }
            scripts.Add(script);
        }
    }

    /// <summary>
    /// Same steps as LoadUpgrade, reading Xml/ItemScript and entries under Root/ITEM.
    /// </summary>
    public void LoadItem(List<ItemScript> scripts) {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;


        XmlSerialize sr = new XmlSerialize();
        FieldInfo[] fi = typeof(ItemScript).GetFields();
        FieldInfo[] abilityfi = typeof(AbilityScript).GetFields();
        TextAsset asset = (TextAsset)Resources.Load("Xml/ItemScript");
        doc.LoadXml(asset.text);

        XmlNodeList entries = doc.SelectNodes("Root/ITEM");
        foreach (XmlNode entry in entries) {
            ItemScript script = new ItemScript();
            XmlNodeList infos = entry.SelectNodes("info");
            foreach (XmlNode info in infos) {
                foreach (FieldInfo f in fi) {
                    if (f.FieldType.ToString() == "System.Collections.Generic.List`1[AbilityScript]") {
                        XmlNodeList lists = info.SelectNodes("list");
                        foreach (XmlNode list in lists) {
                            AbilityScript abilityScript = new AbilityScript();
                            foreach (FieldInfo abilityField in abilityfi) {
                                XmlNode n = list.SelectSingleNode(abilityField.Name);
                                if (n == null) {
                                    object defaultValue = abilityField.GetValue(abilityScript);
                                    sr.SetField(defaultValue.ToString(), abilityField, abilityScript);
                                    continue;
                                }
                                sr.SetField(n.InnerText, abilityField, abilityScript);
                            }
                            script.list.Add(abilityScript);
                        }
                        continue;
                    }

                    XmlNode node = info.SelectSingleNode(f.Name);
                    if (node == null) {
                        object defaultValue = f.GetValue(script);
                        sr.SetField(defaultValue.ToString(), f, script);
                        continue;
                    }
                    sr.SetField(node.InnerText, f, script);
                }
            }
            scripts.Add(script);
        }

    }

    /// <summary>
    /// Same steps as LoadUpgrade, reading Xml/BackGroundScript and entries under Root/BG.
    /// </summary>
    public void LoadBackGround(List<BackGroundScript> scripts) {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;


        XmlSerialize sr = new XmlSerialize();
        FieldInfo[] fi = typeof(BackGroundScript).GetFields();
        FieldInfo[] abilityfi = typeof(AbilityScript).GetFields();
        TextAsset asset = (TextAsset)Resources.Load("Xml/BackGroundScript");
        doc.LoadXml(asset.text);

        XmlNodeList entries = doc.SelectNodes("Root/BG");
        foreach (XmlNode entry in entries) {
            BackGroundScript script = new BackGroundScript();
            XmlNodeList infos = entry.SelectNodes("info");
            foreach (XmlNode info in infos) {
                foreach (FieldInfo f in fi) {
                    if (f.FieldType.ToString() == "System.Collections.Generic.List`1[AbilityScript]") {
                        XmlNodeList lists = info.SelectNodes("list");
                        foreach (XmlNode list in lists) {
                            AbilityScript abilityScript = new AbilityScript();
                            foreach (FieldInfo abilityField in abilityfi) {
                                XmlNode n = list.SelectSingleNode(abilityField.Name);
                                if (n == null) {
                                    object defaultValue = abilityField.GetValue(abilityScript);
                                    sr.SetField(defaultValue.ToString(), abilityField, abilityScript);
                                    continue;
                                }
                                sr.SetField(n.InnerText, abilityField, abilityScript);
                            }
                            script.list.Add(abilityScript);
                        }
                        continue;
                    }

                    XmlNode node = info.SelectSingleNode(f.Name);
                    if (node == null) {
                        object defaultValue = f.GetValue(script);
                        sr.SetField(defaultValue.ToString(), f, script);
                        continue;
                    }
                    sr.SetField(node.InnerText, f, script);
                }
            }
            scripts.Add(script);
        }

    }

    /// <summary>
    /// Private wrapper over XmlSerialize.XmlLoad, which clears scripts first and maps child
    /// elements to fields by position, not by name.
    /// </summary>
    void XmlLoad<T>(List<T> scripts, string scriptName, string addfolder = "") where T : new() {
        XmlSerialize sr = new XmlSerialize();
        sr.XmlLoad<T>(scripts, scriptName,addfolder);
    }
}
