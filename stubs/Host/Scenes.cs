// Example host: builds the scenes the scripts load ("first", "intro", "loading", "main", "pvp") with
// the objects and inspector fields those scripts expect; it stands in for the engine's scene files.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The scene built last.</summary>
    public static string Current;

    static readonly List<GameObject> roots = new List<GameObject>();

    /// <summary>
    /// Builds the named scene. Roots stay inactive while their fields are set, then wake in order
    /// (Awake and OnEnable), as a loaded scene does.
    /// </summary>
    public static void Build(string name)
    {
        Current = name;
        roots.Clear();
        switch (name)
        {
            case "first": Add<ScreenAdjust>(Obj("ScreenAdjust")); break;
            case "intro": Intro(); break;
            case "loading": break;
            case "main": Game(false); break;
            case "pvp": Game(true); break;
            // An unknown name throws here, while Unity's SceneManager.LoadScene logs an error that
            // the scene couldn't be loaded.
            default: throw new ArgumentException("unknown scene " + name);
        }
        foreach (var root in roots.ToArray())
            root.SetActive(true);
    }

    // ---- builder API ----

    /// <summary>A new object under parent (a scene root when parent is null).</summary>
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent == null)
        {
            go.SetActive(false);
            roots.Add(go);
            return go;
        }
        go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

    public static Text Txt(string name, GameObject parent, string text = "")
    {
        var t = Add<Text>(Obj(name, parent));
        t.text = text;
        return t;
    }

    public static Image Img(string name, GameObject parent, bool active = true) => Add<Image>(Obj(name, parent, active));

    /// <summary>An object with an Image and a Button (onClick wired as in the inspector), and a label.</summary>
    public static Button Btn(string name, GameObject parent, Action onClick = null, string label = null)
    {
        var go = Obj(name, parent);
        Add<Image>(go);
        var b = Add<Button>(go);
        if (onClick != null)
            b.onClick.AddListener(() => onClick());
        if (label != null)
            Txt("text", go, label);
        return b;
    }

    /// <summary>
    /// A closed panel with a "close" button, and its opener `name + "Btn"` under openerParent (after
    /// opening it runs onOpen).
    /// </summary>
    public static GameObject Panel(string name, GameObject parent, out GameObject opener, Action onOpen = null)
    {
        var p = Obj(name, parent, false);
        opener = Btn(name + "Btn", parent, () => { p.SetActive(true); onOpen?.Invoke(); }).gameObject;
        Btn("close", p, () => p.SetActive(false), "닫기");
        return p;
    }

    /// <summary>A panel whose manager T builds its rows under the panel's "list".</summary>
    static GameObject Shop<T>(string name, GameObject c, Action<T, Transform> setParent, Action onOpen = null) where T : Component
    {
        var p = Panel(name, c, out _, onOpen);
        setParent(Add<T>(p), Obj("list", p).transform);
        return p;
    }

    /// <summary>A button locked for a while after use (LockTimerUI driven by its owner).</summary>
    static GameObject Timer(string name, GameObject parent)
    {
        var go = Btn(name, parent).gameObject;
        var lk = Add<LockTimerUI>(go);
        lk.connectBtn = false;
        lk.timerObj = Obj("lock", go, false);
        lk.time = Txt("time", lk.timerObj);
        return go;
    }

    static T OnOff<T>(string name, GameObject parent, Action<T, Image[]> set) where T : Component
    {
        var go = Btn(name, parent).gameObject;
        var images = new[] { Img("on", go), Img("off", go) };
        var c = Add<T>(go);
        set(c, images);
        return c;
    }

    // ---- scenes ----

    static void Intro()
    {
        var c = Obj("Canvas");
        var intro = Add<IntroUI>(c);
        Btn("StartBtn", c, () => intro.OnStart(), "터치하여 시작");
        var fade = Obj("Fade", c);
        intro.fade = Add<SceneFadeInOut>(fade);
        intro.fade.image = Add<Image>(fade);
        intro.fade.image.color = new Color(0f, 0f, 0f, 0f);
        intro.fade.image.enabled = false;
        Add<Main>(Obj("Main"));
    }

    /// <summary>"main" (NORMAL mode, shops) or "pvp" (the battle, HP bars and names).</summary>
    static void Game(bool pvp)
    {
        var cam = Obj("Camera");
        cam.tag = "MainCamera";
        Add<Camera>(cam);
        Add<ShakePosition>(cam);
        Add<EventSystem>(Obj("EventSystem"));
        // No Canvas component is added to this object; in Unity, UI graphics are drawn only under
        // an object that has one.
        var c = Obj("Canvas");
        var game = Obj("GameMgr");
        Add<GameMgr>(game).playerPoint = Point("PlayerPoint", game, -1.5f, -2f);
        var stage = Add<StageMgr>(Obj("StageMgr"));
        stage.xPosition = new Vector2(-2.5f, 2.5f);
        stage.yPosition = new Vector2(-4f, 4f);
        stage.npcPoint = Point("NpcPoint", stage.gameObject, 1.5f, -2f);
        stage.adNpcPoint = Point("AdNpcPoint", stage.gameObject, 3.5f, 2f);
        // Ad npcs fly in from adNpcPoint and leave through this trigger on the other side.
        var exit = Point("AdNpcExit", stage.gameObject, -4f, 2f).gameObject;
        var box = Add<BoxCollider2D>(exit);
        box.isTrigger = true;
        box.size = new Vector2(1f, 20f);
        Add<AdNpcDieTrigger>(exit);
        stage.sumPoints = new Transform[Singleton<ScriptMgr>.Instance.summonScript.Count];
        for (int i = 0; i < stage.sumPoints.Length; i++)
            stage.sumPoints[i] = Point("SumPoint" + i, stage.gameObject, -2f + 0.5f * i, -3f);

        var bg = Img("BG", c);
        var ui = Add<UImgr>(c);
        ui.canvas = c.transform;
        var gold = Add<GoldUI>(Obj("Gold", c));
        gold.gold = Txt("gold", gold.gameObject);
        gold.dia = Txt("dia", gold.gameObject);
        gold.battleEnter = Txt("ticket", gold.gameObject);
        var fever = Add<FeverUI>(Obj("Fever", c));
        fever.image = Img("bar", fever.gameObject);
        fever.countStr = Txt("count", fever.gameObject);
        fever.fever = Txt("on", fever.gameObject, "FEVER!").gameObject;
        fever.fever.SetActive(false);
        var potions = Add<PotionMgrUI>(Obj("Potions", c));
        potions.parent = potions.transform;
        OnOff<PotionOnOffUI>("AutoPotion", c, (p, i) => p.images = i);
        Add<WindowBuffMgrUI>(Obj("Buffs", c));
        Add<AdBuffCollTimeMgr>(Obj("AdBuffTime", c));
        if (!pvp)
            MainScreen(c, bg);

        // Result screens and HP bars: the PvP battle shows them; "main" keeps them closed.
        var v = Obj("Victory", c, false);
        ui.victoriUI = Add<VictoryUI>(v);
        ui.victoriUI.btn = Btn("ok", v, null, "확인");
        ui.victoriUI.image = Img("reward", v);
        ui.victoriUI.valueStr = Txt("value", v);
        ui.victoriUI.scoreStr = Txt("score", v);
        var d = Obj("Defeat", c, false);
        ui.defeatUI = Add<DefeatUI>(d);
        ui.defeatUI.btn = Btn("ok", d, null, "확인");
        ui.defeatUI.scoreStr = Txt("score", d);
        var hp = Obj("Hp", c, pvp);
        ui.playerHp = Hp("player", hp);
        ui.pvpHp = Hp("enemy", hp);
        ui.pvpUI = Add<PvPGameUI>(hp);
        ui.pvpUI.playerStr = Txt("playerName", hp);
        ui.pvpUI.npcStr = Txt("enemyName", hp);
        ui.pvpUI.myScoreStr = Txt("playerScore", hp);
        ui.pvpUI.npcScoreStr = Txt("enemyScore", hp);

        ui.findBox = FindBox(c);
        ui.gold = Add<Animation>(Obj("GoldIcon", c));
        ui.waitObj = Txt("Wait", c, "잠시만 기다려주세요").gameObject;
        ui.waitObj.SetActive(false);
        var ex = Obj("Ex", c, false);
        ui.exUI = Add<ExTextUI>(ex);
        ui.exUI.str = Txt("text", ex);
        if (!pvp)
        {
            var tuto = Add<TutoMsgUI>(Obj("Tuto", c));
            tuto.prefsStr = "TUTO_MSG";
            tuto.msg = "화면을 터치하면 공격합니다";
        }
    }

    static Transform Point(string name, GameObject parent, float x, float y)
    {
        var t = Obj(name, parent).transform;
        t.position = new Vector3(x, y, 0f);
        return t;
    }

    static NormalHpUI Hp(string name, GameObject parent)
    {
        var go = Obj(name, parent);
        var hp = Add<NormalHpUI>(go);
        hp.image = Img("bar", go);
        hp.hpStr = Txt("text", go);
        return hp;
    }

    static FindBoxUI FindBox(GameObject c)
    {
        var go = Obj("FindBox", c, false);
        var box = Add<FindBoxUI>(go);
        box.goldStr = Txt("gold", go);
        box.btn = Btn("ok", go, null, "획득");
        return box;
    }

    /// <summary>The main screen: background, shops, rewards, settings, ranking and PvP entry.</summary>
    static void MainScreen(GameObject c, Image bg)
    {
        var main = Add<MainUI>(c);
        main.backGround = bg;
        GameObject btn;

        // Shops. ProjMgrUI and QuestMgrUI sit on their openers: their badges show while closed.
        var shop = Panel("ProjShop", c, out btn);
        var proj = Add<ProjMgrUI>(btn);
        proj.notify = Img("notify", btn);
        var scroll = Obj("scroll", shop);
        proj.scroll = Add<RectTransform>(scroll);
        proj.parent = scroll.transform;
        Shop<UpgradeMgrUI>("UpgradeShop", c, (u, t) => u.parent = t);
        Shop<UpgradeTargetMgrUI>("TargetShop", c, (u, t) => u.parent = t);
        var item = Shop<ItemMgrUI>("ItemShop", c, (u, t) => u.parent = t);
        var help = Obj("help", item, false);
        Txt("text", help, "장비를 강화하면 능력치가 올라갑니다");
        Btn("ok", help, () => help.SetActive(false), "확인");
        Add<InvenSceneMgr>(item).howToPanel = help;
        Shop<BgMgrUI>("BgShop", c, (u, t) => u.parent = t);
        // The helper rows are built at scene start, not on first opening, so a helper whose timer
        // still runs comes back right after a restart.
        Add<SummonMgrUI>(Obj("SummonRows", c)).parent = Obj("list", Panel("SummonShop", c, out _)).transform;
        var quest = Panel("QuestList", c, out btn);
        var questUI = Add<QuestMgrUI>(btn);
        questUI.notify = Img("notify", btn);
        questUI.parent = Obj("list", quest).transform;
        Shop<AdBuffBtnMgrUI>("AdBuffShop", c, (u, t) => u.parent = t);

        // Timed rewards.
        var free = Add<FreeGoldTimerUI>(Timer("FreeGold", c));
        free.str = "FREE_GOLD_TIMER";
        free.type = RewardType.GOLD;
        free.gold = 1000;
        free.goldStr = Txt("gold", free.gameObject, "+ 1000");
        AdTimer("AdGold", c, RewardType.GOLD, "3000", 300, 10);
        AdTimer("AdPotion", c, RewardType.POTION, "3", 0, 0);
        var adGold = Obj("AdAddGold", c, false);
        var adAdd = Add<AdAddGoldUI>(adGold);
        adAdd.goldStr = Txt("gold", adGold);
        adAdd.okBtn = Btn("ok", adGold, null, "광고 보기");
        adAdd.cancelBtn = Btn("cancel", adGold, null, "취소");
        var pop = Obj("PopUp", c, false);
        var popUI = Add<PopUpUI>(pop);
        popUI.str = Txt("text", pop);
        popUI.btn = Btn("ok", pop, null, "확인");
        Add<BannerActiveUI>(Obj("Banner", c));

        // Ranking, account and PvP entry.
        var rank = Panel("Ranking", c, out btn);
        var rankUI = Add<RankingMgrUI>(rank);
        rankUI.parent = Obj("list", rank).transform;
        var my = Obj("my", rank);
        rankUI.myRank = Add<RankingUI>(my);
        rankUI.myRank.rankingStr = Txt("rank", my);
        rankUI.myRank.idStr = Txt("id", my);
        rankUI.myRank.scoreStr = Txt("score", my);
        rankUI.myRank.medal = Img("medal", my);
        var account = Panel("Account", c, out btn);
        var id = Add<IdAccountUI>(account);
        var input = Obj("input", account);
        id.nameStr = Txt("text", input);
        id.btn = Btn("ok", account, null, "등록");
        var pvpBtn = Btn("PvPBtn", c, null, "PvP").gameObject;
        Add<PvPEnterUI>(pvpBtn).regist = account;
        Add<AdmobPercentUI>(pvpBtn).rand = 30f;

        // Settings: sound and effects, volumes, two tabs, services, quit.
        var mute = Btn("Mute", c).gameObject;
        Add<AudioUI>(mute).off = Img("off", mute);
        var option = Panel("Option", c, out btn);
        var tabs = Obj("Tabs", option);
        var arr = Add<ButtonOnOffArrMgrUI>(tabs);
        Add<ButtonOnOffArrUI>(Btn("SoundTab", tabs, null, "사운드").gameObject);
        Add<ButtonOnOffArrUI>(Btn("EtcTab", tabs, null, "기타").gameObject);
        var sound = Obj("Sound", option);
        var etc = Obj("Etc", option, false);
        arr.panels = new[] { sound, etc };
        OnOff<SoundOnOffUI>("SoundOnOff", sound, (s, i) => s.images = i);
        OnOff<EffectOnOffUI>("EffectOnOff", sound, (e, i) => e.images = i);
        var bgVol = Obj("BGVolume", sound);
        Add<Slider>(bgVol);
        Add<SetBGVolumeUI>(bgVol);
        var effVol = Obj("EffVolume", sound);
        Add<Slider>(effVol);
        Add<SetEffVolumeUI>(effVol);
        var google = Add<GoogleButton>(etc);
        Btn("Leaderboard", etc, google.OpenLeaderboard, "리더보드");
        Btn("Achievement", etc, google.OpenAchievement, "업적");
        Btn("SaveCloud", etc, google.SaveToCloud, "저장");
        Btn("LoadCloud", etc, google.LoadFromCloud, "불러오기");
        var fb = Btn("FaceBook", etc, null, "페이스북").gameObject;
        var fbUI = Add<FaceBookRewardUI>(fb);
        fbUI.btn = fb.GetComponent<Button>();
        fbUI.url = "https://facebook.example/kicker";
        fbUI.type = RewardType.GOLD;
        fbUI.gold = 1000;
        Btn("Quit", etc, Add<GameOptionBtn>(etc).Quit, "종료");

        // First-run help (MainUI shows it until TUTO_MAIN is set).
        var how = Obj("HowTo", c);
        main.howTo = Add<HowToUIButtonExplain>(how);
        Txt("text", how, "화면을 터치해 공격하고 골드로 무기를 구매하세요");
        main.howTo.closeBtn = Btn("ok", how, null, "확인");
    }

    static void AdTimer(string name, GameObject parent, RewardType type, string gold, int add, int max)
    {
        var go = Timer(name, parent);
        var t = Add<AdFreeGoldTimerUI>(go);
        t.str = name.ToUpperInvariant() + "_TIMER";
        t.type = type;
        t.publicGoldStr = gold;
        t.add = add;
        t.max = max;
        t.goldStr = Txt("gold", go);
        t.imageGoldStr = Txt("imageGold", go);
    }
}
