/*
 * Checks the shared helpers outside the game loop: XML save and positional load, string parsing,
 * short number formatting, the facing rotation, state changes, the dialog, input event queries and
 * the product data strings. The assembly attribute turns off parallel runs for every test class,
 * since all of them share the static engine host, its resources path and the game singletons.
 */
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using UnityEngine;
using Xunit;
using Vector3 = UnityEngine.Vector3;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The library calls the scripts share.
public class LibraryTests
{
    /// <summary>
    /// Field order matters: XmlLoad fills index first and name second.
    /// </summary>
    public class Row { public int index; public string name; }

    [Fact]
    public void XmlSerializeSavesAndLoadsAFile()
    {
        // A fresh temp file: Save writes the row, and LoadFromFile reads it back as the given type
        // with its non-ASCII text intact.
        string file = Path.GetTempFileName();
        XmlSerialize.Save(file, new Row { index = 3, name = "발차기" });
        var row = (Row)XmlSerialize.LoadFromFile(file, typeof(Row));
        Assert.Equal(3, row.index);
        Assert.Equal("발차기", row.name);
    }

    [Fact]
    public void XmlLoadFillsFieldsByPositionNotByName()
    {
        // Saved so that the finally block can restore the resources path even if the load throws.
        string root = EngineHost.ResourcesPath;
        string dir = Path.Combine(Path.GetTempPath(), "kick-res-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "Xml"));
        // Element i fills field i whatever it is called; its value is in the attribute of its own name.
        File.WriteAllText(Path.Combine(dir, "Xml", "rows.xml"),
            "<Root><info><name name=\"7\"/><!-- note --><index index=\"발차기\"/></info><info><a a=\"8\"/></info></Root>");
        var rows = new List<Row>();
        try
        {
            EngineHost.ResourcesPath = dir;
            new XmlSerialize().XmlLoad(rows, "rows");
        }
        finally
        {
            EngineHost.ResourcesPath = root;
        }
        Assert.Equal(2, rows.Count);
        // The first element, though called name, gives field 0 (index) the value 7. The comment
        // node is skipped, and the next element fills name.
        Assert.Equal(7, rows[0].index);
        Assert.Equal("발차기", rows[0].name);
        // A row with a single element fills index with 8 and leaves name null.
        Assert.Equal(8, rows[1].index);
        Assert.Null(rows[1].name);
    }

    [Fact]
    public void XmlUtilParsesVectorsColorsAndEnums()
    {
        Assert.Equal(new Vector3(1, 2, 3), XmlUtil.Vec3Parser("(1,2,3)"));
        Assert.Equal(new UnityEngine.Vector2(4, 5), XmlUtil.StringToVector2("4,5"));
        // Three components give an alpha of 1.
        Color c = XmlUtil.ParseColor("RGBA(1,0,0)");
        Assert.Equal(new Color(1, 0, 0, 1), c);
        Assert.Equal(QuestType.WATCH_AD, XmlUtil.EnumParser<QuestType>("WATCH_AD"));
        // Two components are one short of a Vector3, so the parse throws IndexOutOfRangeException.
        Assert.Throws<System.IndexOutOfRangeException>(() => XmlUtil.StringToVector3("1,2"));
    }

    [Fact]
    public void ExtensionMethodShortensByThousands()
    {
        // Below 1000 a number prints as it is. Each factor of 1000 moves one letter on (A for
        // thousands, B for millions, C for billions) with one truncated decimal. So 1234 gives
        // 1.2A, 1999.7 gives 1.9A, and 1034 gives 1A because a zero decimal is dropped.
        Assert.Equal("999", 999.ToCalcValue());
        Assert.Equal("1.2A", 1234.ToCalcValue());
        Assert.Equal("1A", new BigInteger(1034).ToCalcValueBigInteger());
        Assert.Equal("12.3B", new BigInteger(12345678).ToCalcValueBigInteger());
        Assert.Equal("2.5A", 2500f.ToCalcValueFloat());
        Assert.Equal("1.9A", 1999.7f.ToCalcValueFloat());
        Assert.Equal("5C", 5e9f.ToCalcValueFloat());
    }

    [Fact]
    public void UtilTurnsToFaceTheTarget()
    {
        // Yaw about Y: a target on +x turns the forward (+z) axis to +x.
        Vector3 r = Util.GetDotVector(new Vector3(1, 0, 0), Vector3.zero) * Vector3.forward;
        Assert.Equal(1f, r.x, 4);
        Assert.Equal(0f, r.z, 4);
    }

    class Probe : State
    {
        public List<string> log;
        string name;
        /// <summary>
        /// Passes null to the base and logs each callback under its own name.
        /// </summary>
        public Probe(string name, List<string> log) : base(null) { this.name = name; this.log = log; }
        public override void Enter(object[] ar = null) { log.Add(name + ".Enter"); }
        public override void Overlap() { log.Add(name + ".Overlap"); }
        public override void Exit() { log.Add(name + ".Exit"); }
    }

    [Fact]
    public void StateMgrExitsTheOldStateBeforeEnteringTheNew()
    {
        var log = new List<string>();
        var mgr = new StateMgr(null);
        mgr.AddState(CharState.IDLE, new Probe("idle", log));
        mgr.AddState(CharState.ATTACK, new Probe("attack", log));
        mgr.ChangeState(CharState.IDLE, null);
        // Changing to the state that is already current calls Overlap instead of Exit and Enter.
        mgr.ChangeState(CharState.IDLE, null);
        mgr.ChangeState(CharState.ATTACK, null);
        Assert.Equal(new[] { "idle.Enter", "idle.Overlap", "idle.Exit", "attack.Enter" }, log);
        Assert.Equal(CharState.ATTACK, mgr.currIndex);
        // Changing to a state that was never added throws KeyNotFoundException.
        Assert.Throws<KeyNotFoundException>(() => mgr.ChangeState(CharState.DEAD, null));
    }

    [Fact]
    public void DialogControllerShowsAndClosesItsWindowAndCallsBack()
    {
        EngineHost.Reset();
        var go = new GameObject("dialog");
        var window = new GameObject("window");
        window.transform.SetParent(go.transform);
        var dialog = go.AddComponent<DialogController>();
        dialog.window = window.transform;
        int calls = 0;
        // Show and Close each run their callback once, so there are two calls in all.
        dialog.Show(() => calls++);
        Assert.True(dialog.Visible);
        dialog.Close(() => calls++);
        Assert.False(window.activeSelf);
        Assert.Equal(2, calls);
    }

    [Fact]
    public void UtilEventReadsTheCurrentEvent()
    {
        var rect = new Rect(0, 0, 10, 10);
        Event.current = new Event { type = EventType.MouseDown, mousePosition = new UnityEngine.Vector2(5, 5) };
        // A mouse-down inside the rect counts as a click.
        Assert.True(ObvaTro.UtilEvent.IsClicked(rect));
        Assert.True(ObvaTro.UtilEvent.IsInputUnsignedNumber());
        // A Return key-down typing 'a' counts as an enter press, but not as an unsigned number and
        // not as a click.
        Event.current = new Event { type = EventType.KeyDown, keyCode = KeyCode.Return, character = 'a' };
        Assert.True(ObvaTro.UtilEvent.IsEnterPressed());
        Assert.False(ObvaTro.UtilEvent.IsInputUnsignedNumber());
        Assert.False(ObvaTro.UtilEvent.IsClicked(rect));
    }

    [Fact]
    public void OneStoreDataPrintsLabelledLines()
    {
        var detail = new OneStore.ProductDetail { productId = "gold_1", type = "inapp", price = "1,100", title = "골드" };
        // Each set field prints as a label, a colon and its value on its own line.
        Assert.Equal("productId: gold_1\ntype: inapp\nprice: 1,100\ntitle: 골드\n", detail.ToString());
        var response = new OneStore.Onestore_PurchaseResponse { productType = "inapp" };
        // Unset fields print with nothing after the label.
        Assert.Equal("type: inapp\nPurchaseData: \nSignature: \n", response.ToString());
    }
}
