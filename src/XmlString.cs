/*
 * Folder prefixes, each ending in a slash so a file name can follow directly.
 */
using UnityEngine;

public static class XmlString
{
    public static string SkillXMLfolder = "Skill/";
    public static string WeaponXMLfolder = "Weapon/";
    public static string CharInfoXMLfolder = "CharInfo/";
    public static string QUEST = "Quest/";
}
