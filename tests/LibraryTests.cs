using System.Collections.Generic;
using System.IO;
using System.Numerics;
using UnityEngine;
using Xunit;
using Vector3 = UnityEngine.Vector3;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// J23: the library calls the scripts share.
public class LibraryTests
{
    public class Row { public int index; public string name; }

    [Fact]
    public void XmlSerializeSavesAndLoadsAFile()
    {
        string file = Path.GetTempFileName();
        XmlSerialize.Save(file, new Row { index = 3, name = "발차기" });
        var row = (Row)XmlSerialize.LoadFromFile(file, typeof(Row));
        Assert.Equal(3, row.index);
        Assert.Equal("발차기", row.name);
    }

    [Fact]
    public void XmlLoadFillsFieldsByPositionNotByName()
    {
        var rows = new List<EffectScript>();
        new XmlSerialize().XmlLoad(rows, "EffectScript");
        Assert.Equal(0, rows[0].index);
        Assert.True(rows.Count > 6);
        // The child element's own name is ignored for matching: element i fills field i.
        Assert.Equal(6, rows[6].index);
    }

    [Fact]
    public void XmlUtilParsesVectorsColorsAndEnums()
    {
        Assert.Equal(new Vector3(1, 2, 3), XmlUtil.Vec3Parser("(1,2,3)"));
        Assert.Equal(new UnityEngine.Vector2(4, 5), XmlUtil.StringToVector2("4,5"));
        Color c = XmlUtil.ParseColor("RGBA(1,0,0)");
        Assert.Equal(new Color(1, 0, 0, 1), c);
        Assert.Equal(QuestType.WATCH_AD, XmlUtil.EnumParser<QuestType>("WATCH_AD"));
        Assert.Throws<System.IndexOutOfRangeException>(() => XmlUtil.StringToVector3("1,2"));
    }

    [Fact]
    public void ExtensionMethodShortensByThousands()
    {
        Assert.Equal("999", 999.ToCalcValue());
        Assert.Equal("1.2A", 1234.ToCalcValue());
        Assert.Equal("1A", new BigInteger(1034).ToCalcValueBigInteger());
        Assert.Equal("12.3B", new BigInteger(12345678).ToCalcValueBigInteger());
        Assert.Equal("2.5A", 2500f.ToCalcValueFloat());
    }

    class Probe : State
    {
        public List<string> log;
        string name;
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
        mgr.ChangeState(CharState.IDLE, null);
        mgr.ChangeState(CharState.ATTACK, null);
        Assert.Equal(new[] { "idle.Enter", "idle.Overlap", "idle.Exit", "attack.Enter" }, log);
        Assert.Equal(CharState.ATTACK, mgr.currIndex);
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
        dialog.Show(() => calls++);
        Assert.True(dialog.Visible);
        dialog.Close(() => calls++);
        Assert.False(window.activeSelf);
        Assert.Equal(2, calls);
    }

    [Fact]
    public void OneStoreDataPrintsLabelledLines()
    {
        var detail = new OneStore.ProductDetail { productId = "gold_1", type = "inapp", price = "1,100", title = "골드" };
        Assert.Equal("productId: gold_1\ntype: inapp\nprice: 1,100\ntitle: 골드\n", detail.ToString());
        var response = new OneStore.Onestore_PurchaseResponse { productType = "inapp" };
        Assert.Equal("type: inapp\nPurchaseData: \nSignature: \n", response.ToString());
    }
}
