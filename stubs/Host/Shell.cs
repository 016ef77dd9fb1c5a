// Example host: the command interpreter (the engine player's input and screen). Run(line) returns
// what the command printed, so tests can drive the game without a process.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Shell
{
    /// <summary>True after quit, or once the game asked to quit (Application.Quit).</summary>
    public bool Done { get; private set; }

    /// <summary>Hands the engine the scene builder and builds the first scene (ScreenAdjust).</summary>
    public Shell()
    {
        EngineHost.SceneBuilder = Scenes.Build;
        Scenes.Build("first");
    }

    public string Run(string commandLine)
    {
        var w = new StringWriter();
        string[] words = commandLine.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || Done)
            return "";
        string arg = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "step": EngineHost.Step(arg == "" ? 1f / 30 : Num(arg)); break;
                case "tap":
                    // A touch on the play field (screen centre), one frame each.
                    for (int i = 0; i < (arg == "" ? 1 : int.Parse(arg)); i++)
                    {
                        EventSystem.PointerOverUI = false;
                        EngineHost.Tap(new Vector2(Screen.width / 2f, Screen.height / 2f));
                        EngineHost.Step(1f / 30);
                    }
                    break;
                case "click": Click(arg, w); break;
                case "type": case "slide": Set(words[0], arg, w); break;
                case "show": Show(arg, w); break;
                case "quit": EngineHost.Quit(); Done = true; w.WriteLine("quit"); break;
                default: w.WriteLine("error: unknown command " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            w.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }
        if (!Done && EngineHost.QuitRequested)
        {
            EngineHost.Quit();
            Done = true;
            w.WriteLine("application quit");
        }
        return w.ToString();
    }

    static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    void Click(string path, TextWriter w)
    {
        var go = Find(path);
        var btn = go == null ? null : go.GetComponent<Button>();
        if (btn == null || !btn.IsActive() || !btn.interactable)
        {
            w.WriteLine("error: no active, enabled button " + path);
            return;
        }
        EventSystem.PointerOverUI = true;
        btn.onClick.Invoke();
        w.WriteLine("clicked " + PathOf(go.transform));
    }

    /// <summary>type: the object's Text (or its child's); slide: Slider.value.</summary>
    void Set(string cmd, string arg, TextWriter w)
    {
        string[] parts = arg.Split(' ', 2);
        var go = Find(parts[0]);
        string value = parts.Length > 1 ? parts[1] : "";
        if (go == null)
        {
            w.WriteLine("error: no active object " + parts[0]);
        }
        else if (cmd == "slide")
        {
            go.GetComponent<Slider>().value = Num(value);
            w.WriteLine(PathOf(go.transform) + " = " + value);
        }
        else
        {
            go.GetComponentInChildren<Text>().text = value;
            w.WriteLine(PathOf(go.transform) + " = " + value);
        }
    }

    /// <summary>
    /// Prints the scene, the currencies, and every active text, image and character under path
    /// (the whole screen without one), one line each with the object's path.
    /// </summary>
    void Show(string path, TextWriter w)
    {
        var opt = Object.FindObjectOfType(typeof(GameOption)) as GameOption;
        w.WriteLine("scene: " + Scenes.Current + (opt == null ? "" :
            string.Format("  gold: {0}  dia: {1}  ticket: {2}", opt.gold, opt.dia, opt.battleEnter)));
        if (path != "")
        {
            var go = Find(path);
            if (go == null)
                w.WriteLine("error: no active object " + path);
            else
                Print(go.transform, w);
            return;
        }
        foreach (var root in EngineHost.Roots())
            if (root.gameObject.activeSelf)
                Print(root.transform, w);
    }

    static void Print(Transform t, TextWriter w)
    {
        string p = PathOf(t);
        foreach (var text in t.GetComponents<Text>())
            if (text.enabled)
                w.WriteLine(p + ": " + text.text);
        foreach (var img in t.GetComponents<Image>())
            w.WriteLine(p + " [image " + (img.sprite == null ? "-" : img.sprite.name)
                + (img.fillAmount < 1f ? " fill " + img.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : "")
                + (img.enabled ? "" : " off") + "]");
        foreach (var c in t.GetComponents<BaseCharacter>())
            w.WriteLine(p + " [" + c.charType + (c.info == null ? "" : " hp " + c.info.hp + "/" + c.info.maxHp) + "]");
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf)
                Print(t.GetChild(i), w);
    }

    /// <summary>
    /// The first active object, in hierarchy order, whose path is path or ends with "/" + path
    /// (so a plain name finds the first object of that name); "path#n" takes the n-th (from 1), for
    /// rows that share a name (`click ProjBtn(Clone)/btn#2`).
    /// </summary>
    public static GameObject Find(string path)
    {
        int hash = path.LastIndexOf('#'), n = 1;
        if (hash > 0 && int.TryParse(path.Substring(hash + 1), out n))
            path = path.Substring(0, hash);
        else
            n = 1;
        foreach (var root in EngineHost.Roots())
        {
            var go = Find(root.transform, path, ref n);
            if (go != null)
                return go;
        }
        return null;
    }

    static GameObject Find(Transform t, string path, ref int n)
    {
        if (!t.gameObject.activeSelf)
            return null;
        string p = PathOf(t);
        if ((p == path || p.EndsWith("/" + path)) && --n == 0)
            return t.gameObject;
        for (int i = 0; i < t.childCount; i++)
        {
            var go = Find(t.GetChild(i), path, ref n);
            if (go != null)
                return go;
        }
        return null;
    }

    static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
}
