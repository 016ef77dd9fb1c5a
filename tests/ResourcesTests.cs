/*
 * Loads every main and in-game table into a fresh ScriptMgr and checks that the data and the
 * sources agree with the assets. It checks row order, row counts per enum, references between
 * rows, and that every prefab, sound and sprite path loads. Failures are gathered in one list and
 * asserted empty at the end, so one run reports every gap. Literal paths in the code are found by
 * regular expressions run over all sources under the src folder, which Root locates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Every table, row, prefab, sprite and sound that the data and the code name is in
// Assets/Resources.
public class ResourcesTests
{
    [Fact]
    public void EveryTablePrefabSpriteAndSoundTheDataAndCodeNameLoads()
    {
        EngineHost.Reset();
        var s = new ScriptMgr();
        s.LoadMain();
        s.LoadIngame();
        var missing = new List<string>();
        void Check(bool ok, string what) { if (!ok) missing.Add(what); }

        // Every table has rows, each at the position its index names (the code indexes by position).
        foreach (var f in typeof(ScriptMgr).GetFields().Where(f => f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
        {
            var rows = ((IList)f.GetValue(s)).Cast<object>().ToList();
            Check(rows.Count > 0, "rows of " + f.Name);
            var index = f.FieldType.GetGenericArguments()[0].GetField("index");
            for (int i = 0; index != null && i < rows.Count; i++)
                Check((int)index.GetValue(rows[i]) == i, f.Name + " row " + i);
        }
        Check(s.skillMap.Count > 0 && s.skillMap.Values.All(l => l != null && l.Count > 0), "skill sets");
        Check(s.UpgradeScript.Count == Enum.GetValues(typeof(UpgradeType)).Length, "UpgradeScript per UpgradeType");
        Check(s.questScript.Count == Enum.GetValues(typeof(QuestType)).Length, "questScript per QuestType");
        Check(s.adbuffScript.Count == Enum.GetValues(typeof(AdBuffType)).Length, "adbuffScript per AdBuffType");
        Check(s.itemScript.Count == Enum.GetValues(typeof(ItemParts)).Length, "ItemScript per ItemParts");
        // Item levels run from 0 to max, so max must be a valid position in the percentage table.
        Check(s.itemScript.All(i => i.max < s.ItemPercentageScript.Count), "ItemPercentageScript up to max level");
        Check(s.summonScript.Count == s.sumCharScript.Count, "summonScript per sumCharScript");
        Check(s.effectScript.Count > 6, "EffectScript 0 damage, 2 gold, 4 item, 6 touch");

        // Rows that other rows name (-1: none).
        void Ref(int i, int count, string what) => Check(i >= -1 && i < count, what + " " + i);
        foreach (var p in s.potionScript) Ref(p.buff, s.buffScript.Count, "potion buff");
        foreach (var b in s.buffScript) { Ref(b.effect, s.effectScript.Count, "buff effect"); Ref(b.casterEffect, s.effectScript.Count, "buff effect"); }
        foreach (var k in s.skillMap.Values.SelectMany(l => l))
        {
            Ref(k.buff, s.buffScript.Count, "skill buff");
            Ref(k.projectile, s.projectileScript.Count, "skill projectile");
            Ref(k.effect, s.effectScript.Count, "skill effect");
            Ref(k.castingEffect, s.effectScript.Count, "skill effect");
        }
        foreach (var list in new[] { s.projectileScript, s.sumProjScript })
            foreach (var p in list)
            {
                Ref(p.buff, s.buffScript.Count, "projectile buff");
                Ref(p.effect, s.effectScript.Count, "projectile effect");
                Ref(p.collEffect, s.effectScript.Count, "projectile effect");
                // Link fields point into the same list the projectile comes from, player or
                // summon.
                Ref(p.linkProj, list.Count, "projectile link");
                Ref(p.collLinkProj, list.Count, "projectile link");
            }
        // Every character table must name a key present in skillMap.
        foreach (var c in s.charScript.Concat(s.npcScript).Concat(s.sumCharScript).Concat(s.adNpcScript))
            Check(s.skillMap.ContainsKey(c.skill), "skill set " + c.skill);
        foreach (var c in s.charScript) Ref(c.proj, s.projectileScript.Count, "char proj");
        foreach (var c in s.sumCharScript) Ref(c.proj, s.sumProjScript.Count, "summon proj");

        // Prefabs named by the data, and every literal path and sound the code loads.
        var paths = new List<string> { "WindowBuff/WindowBuff" };
        paths.AddRange(s.charScript.Select(c => "Character/" + c.prefab));
        paths.AddRange(s.npcScript.Select(c => "Npc/" + c.prefab));
        paths.AddRange(s.sumCharScript.Select(c => "Summon/" + c.prefab));
        paths.AddRange(s.adNpcScript.Select(c => "AdNpc/" + c.prefab));
        paths.AddRange(s.projectileScript.Concat(s.sumProjScript).Select(p => "Projectile/" + p.prefab));
        paths.AddRange(s.effectScript.Select(e => "Effect/" + e.prefab));
        string src = Path.Combine(Root(), "src");
        // All .cs files under src are joined into one string for the regex scans.
        string code = string.Concat(Directory.GetFiles(src, "*.cs").Select(File.ReadAllText));
        // Captures the literal in Instantiate, Resources.Load or Resources.Load<T> when the call's
        // only argument is a string literal. Paths built from variables are not found.
        var uiPaths = Regex.Matches(code, @"(?:Instantiate|Resources\.Load(?:<\w+>)?)\(\s*""([^""]+)""\s*\)").Select(m => m.Groups[1].Value).ToList();
        // At least 11 UI/ paths must match, so the check cannot pass quietly when the pattern
        // finds nothing.
        Check(uiPaths.Count(p => p.StartsWith("UI/")) >= 11, "UI rows found in src");
        foreach (var p in paths.Concat(uiPaths).Distinct())
            Check(Resources.Load(p) != null, p);
        // EffectPlay with a literal word names an AudioClip under Sound/.
        foreach (Match m in Regex.Matches(code, @"EffectPlay\(\s*""(\w+)""\s*\)"))
            Check(Resources.Load<AudioClip>("Sound/" + m.Groups[1].Value) != null, "Sound/" + m.Groups[1].Value);

        // Sprites: the tables' image fields and the names the code fixes, each in its folder.
        var sprites = new List<(string, SpritesType)>();
        sprites.AddRange(s.projectileScript.Concat(s.sumProjScript).Select(p => (p.image, SpritesType.PROJ)));
        sprites.AddRange(s.potionScript.Select(p => (p.image, SpritesType.POTION)));
        sprites.AddRange(s.questScript.Select(q => (q.questImage, SpritesType.QUEST)));
        sprites.AddRange(s.adbuffScript.Select(a => (a.image, SpritesType.BUFF)));
        sprites.AddRange(s.buffScript.Select(b => (b.image, SpritesType.BUFF)));
        sprites.AddRange(s.UpgradeScript.Concat(s.UpgradeTargetScript).Select(u => (u.image, SpritesType.UPGRADE)));
        sprites.AddRange(s.itemScript.Select(i => (i.image, SpritesType.ITEM)));
        sprites.AddRange(s.sumCharScript.Select(c => (c.image, SpritesType.SUMMON)));
        // Background sprites are named by their row index.
        sprites.AddRange(s.BackGroundScript.Select(b => (b.index.ToString(), SpritesType.BG)));
        // Each GetSprite call with a literal name and a SpritesType member adds that pair.
        foreach (Match m in Regex.Matches(code, @"GetSprite\(\s*""(\w+)""\s*,\s*SpritesType\.(\w+)\s*\)"))
            sprites.Add((m.Groups[1].Value, Enum.Parse<SpritesType>(m.Groups[2].Value)));
        foreach (var (name, type) in sprites)
            Check(s.GetSprite(name, type) != null, type + " sprite " + name);

        Assert.Empty(missing);
    }

    static string Root()
    {
        // Climbs from the test binaries' folder to the first ancestor that holds a src folder.
        var d = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(d.FullName, "src")))
            d = d.Parent;
        return d.FullName;
    }
}
