/*
 * Tests of the game's core objects, driven through the host engine: event components, timers,
 * SQLManager saves, the bag, the puzzle base class, PanelManager, pouring and GameManager's
 * counters and PlayerPrefs keys. Each test starts from GameTest's reset state. Tests that need a
 * scene call Boot, then feed input with Do and move time with Engine.Step or Engine.Run before
 * checking state. Restart starts a second run on the same save folder, so a test can check what
 * survives a relaunch.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the game rests on: events, timers, saves, inventory, puzzles, panels,
/// pouring and GameManager's PlayerPrefs keys.</summary>
public class CoreTests : GameTest
{
    /// <summary>
    /// Target of EventInterface's message by name: Got is private and is only reached through the
    /// name "Got" passed to AddOnEvent.
    /// </summary>
    public class Receiver : MonoBehaviour
    {
        public List<GameObject> got = new List<GameObject>();
        void Got(GameObject go) { got.Add(go); }
    }

    static GameManager GM { get { return GameManager.GetInstance(); } }

    /// <summary>A new run of the game on the same save folder.</summary>
    static void Restart(string scene)
    {
        // Unlike the GameTest constructor, this leaves persistentDataPath and the GameManager
        // statics as they are, so the next run reads the previous run's save. The static price
        // tables are emptied as a fresh start would have them.
        Engine.Reset();
        PayManager.productPrice.Clear();
        PayManager.productBoby.Clear();
        PayManager.GoldS.Clear();
        Boot(scene);
    }

    [Fact]
    public void NewEventInterface_ClickPressAndReplace()
    {
        GameObject go = new GameObject("ev");
        List<string> log = new List<string>();
        // A second registration for the default click event replaces the first, so "replaced"
        // never reaches the log.
        NewEventInterface.AddOnEvent(go.transform, t => log.Add("replaced"));
        NewEventInterface.AddOnEvent(go.transform, t => log.Add("click"));
        NewEventInterface.AddOnEvent(go.transform, t => log.Add("down"), "onDown");
        NewEventInterface.AddOnEvent(go.transform, t => log.Add("up"), "onUp");
        NewEventInterface.AddOnEvent(go.transform, t => log.Add("press"), "onPress");
        // A click command fires down, then up, then click, in that order.
        Do("click ev");
        Assert.Equal(new[] { "down", "up", "click" }, log);
        log.Clear();
        Do("down ev");
        // Holding the pointer for one 0.1 s step yields two press calls between down and up.
        Engine.Step(0.1f);
        Do("up ev");
        Assert.Equal(new[] { "down", "press", "press", "up" }, log);
        log.Clear();
        Do("down ev");
        // After desablePress, only one press arrives over the next 0.2 s, and no up arrives
        // because the pointer stays down.
        go.GetComponent<NewEventInterface>().desablePress();
        Engine.Run(0.2f);
        Assert.Equal(new[] { "down", "press" }, log);
        // Every registration above shares one NewEventInterface component on the object.
        Assert.Single(go.GetComponents<NewEventInterface>());

        // Through the Button: again replaces; the args overload hands its args on.
        NewEventInterface.AddOnEvent(go.transform, t => log.Add("old button"), "ButtononClick");
        NewEventInterface.AddOnEvent(go.transform, t => log.Add("button"), "ButtononClick");
        // The args overload takes the click slot: it displaces the plain "click" handler, and it
        // is called with the object and the args, so ev + 7 + x gives "ev7x".
        NewEventInterface.AddOnEvent(go.transform, new NewEventInterface.callBC_args((t, a) => log.Add(t.name + a[0] + a[1])), 7, "x");
        log.Clear();
        // While the Button is not interactable, down, up and the args callback still fire, but the
        // Button's onClick does not. Once it is interactable again, "button" follows the args
        // callback.
        go.GetComponent<Button>().interactable = false;
        Do("click ev");
        go.GetComponent<Button>().interactable = true;
        Do("click ev");
        Assert.Equal(new[] { "down", "up", "ev7x", "down", "up", "ev7x", "button" }, log);
    }

    [Fact]
    public void EventInterface_SendsTheObjectToTheReceiver()
    {
        GameObject btn = new GameObject("btn");
        Receiver r = new GameObject("rec").AddComponent<Receiver>();
        EventInterface.AddOnEvent(btn, r.gameObject, "Got", "onUp");
        // The message is bound to onUp, so a pointer down alone sends nothing.
        Do("down btn");
        Assert.Empty(r.got);
        Do("up btn");
        Assert.Equal(new[] { btn }, r.got);
    }

    [Fact]
    public void TimerManager_DelayRepeatAndCancel()
    {
        timerManager tm = timerManager.GetInstance();
        Assert.Same(tm, timerManager.GetInstance());
        List<string> log = new List<string>();
        // The single timer fires once at 0.5 s with its id and data. The repeating timer fires
        // first at 0.2 s and then every 0.3 s, at 0.5 s and 0.8 s.
        int once = tm.addTimer(0.5f, (id, data) => log.Add(id + ":" + data), "u");
        int rep = tm.addTimer(0.2f, 0.3f, (id, data) => log.Add("rep"));
        int cancelled = tm.addTimer(0.1f, (id, data) => log.Add("cancelled"));
        int second = 0;
        // Both timers are due at 0.1 s. The first one cancels the second within that same frame,
        // so the second never logs; the lambda reads second only when it runs, after the
        // assignment below.
        tm.addTimer(0.1f, (id, data) => tm.cancelTimer(second));
        second = tm.addTimer(0.1f, (id, data) => log.Add("cancelled in the same frame"));
        tm.cancelTimer(cancelled);
        // The four ids must differ from each other and from 0.
        Assert.Equal(5, new[] { once, rep, cancelled, second, 0 }.Distinct().Count());
        for (int i = 1; i <= 4; i++) Engine.Step(0.1f);
        Assert.Equal(new[] { "rep" }, log);
        Engine.Step(0.1f);
        // At 0.5 s the log reads rep (0.2 s), then the single timer, then rep again (0.5 s).
        Assert.Equal(new[] { "rep", once + ":u", "rep" }, log);
        for (int i = 6; i <= 8; i++) Engine.Step(0.1f);
        Assert.Equal(3, log.Count(l => l == "rep"));
        tm.cancelTimer(rep);
        // Once rep is cancelled, nothing more fires: three reps and one single call make four
        // entries.
        Engine.Run(2f);
        Assert.Equal(4, log.Count);
    }

    [Fact]
    public void SQLManager_RoundTripsAndSurvivesANewInstance()
    {
        SQLManager sql = SQLManager.GetInstance();
        GameManager.cur_level = 2;
        sql.SetOtherInfo("k", "v", 2, 3);
        // The second write to the same key, level and scene replaces "v".
        sql.SetOtherInfo("k", "w", 2, 3);
        sql.SaveOverGuiZi(2, 3, 7, 1);
        sql.ChangePutItemState("p", 2, 3, true);
        sql.ChangePutItemState_canGet("c", 2, 3, "2");
        foreach (string item in new[] { "b", "a", "used" }) sql.ChangeGetItemState(item, 2, true);
        sql.ChangeGetItemState("used", 2, false);
        sql.ChangeGetItemState("elsewhere", 3, true);

        // A new instance reads back what the first one saved. Reads at another scene or level fall
        // back to the given default, and a puzzle with nothing saved reads 0.
        SQLManager fresh = new SQLManager();
        Assert.Equal("w", fresh.GetOtherInfo("k", "d", 2, 3));
        Assert.Equal("d", fresh.GetOtherInfo("k", "d", 2, 4));
        Assert.Equal(1, fresh.GetOverGuiZi(2, 3, 7));
        Assert.Equal(0, fresh.GetOverGuiZi(2, 3, 8));
        Assert.True(fresh.GetPutItemState("p", 2, 3));
        Assert.False(fresh.GetPutItemState("p", 1, 3));
        Assert.Equal("2", fresh.GetPutItemState_canGet("c", 2, 3, "0"));
        Assert.Equal("0", fresh.GetPutItemState_canGet("c", 2, 2, "0"));
        // The inventory lists current level 2's items in the order they were first got. "used" was
        // cleared with false, and the level 3 item is left out.
        Assert.Equal(new object[] { "b", "a" }, fresh.GetInventory().ToArray());

        string save = Application.persistentDataPath;
        // The same instance reads from whatever save path is set at the time of the call, so
        // another folder gives the default.
        Application.persistentDataPath = Path.Combine(save, "other");
        Assert.Equal("d", sql.GetOtherInfo("k", "d", 2, 3));
        Application.persistentDataPath = save;
        reData.clearAllData();
        Assert.Equal("d", sql.GetOtherInfo("k", "d", 2, 3));
        Assert.Empty(sql.GetInventory());
    }

    [Fact]
    public void GameSceneManager_GetSelectUseAndRestore()
    {
        Boot("game");
        gameSceneManager bag = gameSceneManager.instance;
        Do("give key", "give coin");
        // give adds a child under the bag named after the item, with an Image on its daoju child.
        GameObject key = Find("bag/key"), coin = Find("bag/coin");
        Assert.NotNull(key.transform.Find("daoju").GetComponent<Image>());
        Do("select key");
        Assert.Same(key, bag.GetSelectOBJ());
        Assert.True(key.transform.Find("sele").gameObject.activeSelf);
        // Selecting another item moves the sele marker; selecting the selected item again clears
        // the selection.
        Do("select coin");
        Assert.Same(coin, bag.GetSelectOBJ());
        Assert.False(key.transform.Find("sele").gameObject.activeSelf);
        Do("select coin");
        Assert.Null(bag.GetSelectOBJ());
        Do("select key");
        // useItem with false only clears the selection and keeps the item. With true, the item is
        // also removed from the bag.
        bag.useItem("key", false);
        Assert.Null(bag.GetSelectOBJ());
        Assert.NotNull(bag.transform.Find("key"));
        Do("select key");
        bag.useItem("key", true);
        Assert.Null(bag.GetSelectOBJ());
        Assert.Null(bag.transform.Find("key"));

        // From a found object a copy flies to the bag and is gone when it lands.
        Transform ui = uiManager.instance.transform;
        int children = ui.childCount;
        // getItem adds one flying copy under the UI root, and that copy is gone 0.6 s later.
        bag.getItem(ui.Find("ADBG"), "gem");
        Assert.Equal(children + 1, ui.childCount);
        Do("wait 0.6");
        Assert.Equal(children, ui.childCount);

        Restart("game");
        Transform restored = gameSceneManager.instance.transform;
        // After a relaunch the bag holds coin and gem in that order. The key was used up with
        // true, so it does not come back.
        Assert.Equal(new[] { "coin", "gem" }, Enumerable.Range(0, restored.childCount).Select(i => restored.GetChild(i).name));
    }

    [Fact]
    public void BaseGuizi_OpenCanOpAndOtherInfo()
    {
        Boot("game");
        GameManager.cur_level = 3;
        GameManager.cur_scene = 2;
        GameObject view = new GameObject("view"), shown = new GameObject("shown"), hidden = new GameObject("hidden");
        // The view is inactive while the component is added. Activating it at the next step
        // registers the puzzle as level_scene_CallOverMethodString, here "3_2_4".
        view.SetActive(false);
        shown.SetActive(false);
        baseGuizi p = view.AddComponent<baseGuizi>();
        p.CallOverMethodString = "4";
        p.完成后要打开的物体列表 = new[] { shown };
        p.完成后要关闭的物体列表 = new[] { hidden };
        view.SetActive(true);
        Assert.Equal("3_2_4", GameManager.xiaoGame);
        Assert.Same(view.transform, GameManager.xiaoGameTR);
        Assert.False(shown.activeSelf);

        p.SetOtherInfo("k", "v");
        // Level -1 writes at current level 3, as the read at level 3, scene 5 shows. Without level
        // or scene, the current level and scene are used.
        p.SetOtherInfo("k", "s5", -1, 5);
        Assert.Equal("v", SQLManager.GetInstance().GetOtherInfo("k", "", 3, 2));
        Assert.Equal("s5", p.GetOtherInfo("k", "", 3, 5));
        Assert.Equal("d", p.GetOtherInfo("k", "d", 1));

        Assert.True(p.GetCanOp());
        // GetCanOp is false while the settings panel is open.
        Do("click Canvas_ui/Root/uiPanel/mask/root/Button_Set");
        Assert.False(p.GetCanOp());
        Do("click setingPanel/root/returnBtn");
        Assert.True(p.GetCanOp());

        // onOpen shows and hides the lists and saves state 1 for puzzle 4 at level 3, scene 2.
        p.onOpen();
        Assert.True(shown.activeSelf);
        Assert.False(hidden.activeSelf);
        Assert.Equal(1, SQLManager.GetInstance().GetOverGuiZi(3, 2, 4));
        // A solved puzzle shows its lists again whenever it is shown.
        shown.SetActive(false);
        hidden.SetActive(true);
        view.SetActive(false);
        view.SetActive(true);
        Assert.True(shown.activeSelf);
        Assert.False(hidden.activeSelf);
        // A puzzle with no CallOverMethodString must open without logging an error, or Dispose
        // fails the test.
        new GameObject("noId").AddComponent<baseGuizi>().onOpen();
    }

    [Fact]
    public void PanelManager_LoadOtherLastPanelAndCloseWaiting()
    {
        Boot("game");
        Transform root = Find("Canvas_scene/PanelRoot").transform;
        // LoadOther places the resource under root, names it after the resource without a suffix
        // and keeps its components.
        GameObject a = (GameObject)PanelManager.GetInstance().LoadOther("Prefabs/public/tipPanel", root);
        GameObject b = (GameObject)PanelManager.GetInstance().LoadOther("Prefabs/public/CLPPanel", root);
        GameObject c = (GameObject)PanelManager.GetInstance().LoadOther("Prefabs/public/waiting", root);
        Assert.Equal("tipPanel", a.name);
        Assert.Same(root, a.transform.parent);
        Assert.NotNull(a.GetComponent<showTipPanel>());
        c.SetActive(false);
        // With the waiting panel inactive, lastPanel(false, false) leaves b hidden and a shown.
        PanelManager.GetInstance().lastPanel(false, false);
        Assert.False(b.activeSelf);
        Assert.True(a.activeSelf);
        PanelManager.GetInstance().lastPanel(true, false);
        // lastPanel(true, false) destroys a, which only reads as null after a frame. b survives.
        Engine.Step(0);
        Assert.True(a == null);
        Assert.False(b == null);

        GM.showWaiting(30);
        Assert.True(GameManager.waitingPanel != null);
        PanelManager.GetInstance().closeWaiting();
        // closeWaiting clears the static reference at once.
        Assert.Null(GameManager.waitingPanel);
    }

    [Fact]
    public void CanAndShampoo_PourWithOverflow()
    {
        CanScript can = CanScript.Instance;
        ShampooScript bottle = ShampooScript.Instance;
        can.CurrentAmount = 400;
        bottle.CurrentAmount = 800;
        // The amounts imply capacities of 500 for the can and 900 for the bottle. Filling the
        // bottle from 800 takes 100 from the can (400 to 300); filling the can then takes 200 from
        // the bottle (900 to 700).
        bottle.Fill();
        Assert.Equal(new[] { 300, 900 }, new[] { can.CurrentAmount, bottle.CurrentAmount });
        can.Fill();
        Assert.Equal(new[] { 500, 700 }, new[] { can.CurrentAmount, bottle.CurrentAmount });
        bottle.Pour();
        bottle.Fill();
        // With the bottle emptied, the can's 500 all go into it. The can then refills to 500 from
        // the bottle's 500.
        Assert.Equal(new[] { 0, 500 }, new[] { can.CurrentAmount, bottle.CurrentAmount });
        can.Fill();
        Assert.Equal(new[] { 500, 0 }, new[] { can.CurrentAmount, bottle.CurrentAmount });
        can.Pour();
        bottle.FillToFull();
        // New instances read the same amounts as the singletons.
        Assert.Equal(900, new ShampooScript().CurrentAmount);
        Assert.Equal(0, new CanScript().CurrentAmount);
    }

    [Fact]
    public void GameManager_GoldAndTips()
    {
        Boot("game");
        Do("wait 0.1");
        int goldEvents = 0, tipEvents = 0;
        GM.AddEvent_gold(() => goldEvents++);
        GM.AddEvent_tip(() => tipEvents++);
        GM.AddGold(7);
        // setGoldCount adds to the gold: 0 + 7 + 3 = 10, shown as "X10", with one gold event per
        // call.
        GM.setGoldCount(3);
        Assert.Equal("X10", Find("uiPanel/mask/root/Button_Gold/Text").GetComponent<Text>().text);
        Assert.Equal(2, goldEvents);
        Assert.Equal(4, GM.getTipsCount());
        // The tips and tip counters are separate: this change of tips fires one tip event, and the
        // tip counter reads 1.
        GM.ChangeTipsCount(2);
        Assert.Equal(1, tipEvents);
        Assert.Equal(1, GM.getTipCount());
        GM.AddTip(2);
        GM.setTipCount(1);

        // A hint page of level 2 costs 5 gold; then the help opens; without gold the store does.
        GameManager.cur_level = 2;
        // At level 2, the hint costs 5 of the 10 gold, marks the level's first tips and opens the
        // help panel.
        GM.reqHelp12();
        Assert.Equal(5, GM.getGoldCount());
        Assert.True(GM.GetFristTips(2));
        Assert.True(GameManager.helpPanelOBJ != null);
        GameManager.cur_level = 3;
        GM.setGoldCount(-1);
        // At level 3, with 4 gold after the -1, the hint costs more than the player has: the gold
        // stays at 4, the level's first tips stay unmarked and the store opens.
        GM.reqHelp12();
        Assert.Equal(4, GM.getGoldCount());
        Assert.False(GM.GetFristTips(3));
        Assert.True(GameObject.Find("Canvas_ui/Root/storePanel") != null);

        Application.persistentDataPath = Application.persistentDataPath;
        // After the save path is set again the counters read 10 − 5 − 1 = 4 gold, 4 + 2 = 6 tips
        // and 1 + 2 + 1 = 4 tip.
        Assert.Equal(new[] { 4, 6, 4 }, new[] { GM.getGoldCount(), GM.getTipsCount(), GM.getTipCount() });
    }

    [Fact]
    public void GameManager_LevelUnlockAndPass()
    {
        Boot("home");
        Assert.Equal(0, GameManager.GetLevelState(2));
        // passLevel unlocks the level, makes it current and loads the game scene, which exists
        // after one frame.
        GameManager.passLevel(2);
        Assert.Equal(1, GameManager.GetLevelState(2));
        Assert.Equal(2, GameManager.cur_level);
        Engine.Step(0);
        Assert.NotNull(gameSceneManager.instance);
        GM.clear();
        GM.clear();
        // At level 2, clear leaves curPassLevel at 0 even when called twice. At level 1 it stores
        // 1.
        Assert.Equal(0, PlayerPrefs.GetInt("curPassLevel"));
        GameManager.cur_level = 1;
        GM.clear();
        Assert.Equal(1, PlayerPrefs.GetInt("curPassLevel"));
        Assert.Equal(0, GM.GetIsPassOver());
        // Loading past Max_level marks the game as passed over.
        GM.loadLevel(GameManager.Max_level + 1);
        Assert.Equal(1, GM.GetIsPassOver());
        GM.goHome();
        Engine.Step(0);
        Assert.Equal(122, GameManager.cur_level);
        Assert.NotNull(homePanel.instance);
    }

    [Fact]
    public void GameManager_HelpPages()
    {
        GameManager.cur_level = 7;
        // Level 7 and level 11 both have 18 help pages.
        Assert.Equal(18, GM.setHelpMaxPage(7));
        Assert.Equal(18, GM.setHelpMaxPage(11));
        GM.setHaveOverPage();
        GM.changeCurPage(3);
        // Page numbers start at 1 and the list at 0, so page 3 is hasOverPage[2]. A second
        // setHaveOverPage keeps the 18 entries and page 3's mark.
        Assert.True(GM.hasOverPage[2]);
        GM.setHaveOverPage();
        Assert.Equal(18, GM.hasOverPage.Count);
        Assert.Equal(new[] { 2 }, GM.hasOverPage.Select((done, i) => done ? i : -1).Where(i => i >= 0));

        int changes = 0;
        GM.AddEvent_buyPage(() => changes++);
        // A Tips{page}_{level} key marks one bought page. allTips{level} buys all 18. Each
        // SetbuyPageCount call fires the buy-page event once.
        PlayerPrefs.SetInt("Tips2_7", 1);
        GM.SetbuyPageCount();
        Assert.Equal(new[] { 2 }, GM.buyPageCount);
        Assert.True(GM.GetLevelTips(7, 2));
        PlayerPrefs.SetInt("allTips7", 1);
        GM.SetbuyPageCount();
        Assert.Equal(18, GM.buyPageCount.Count);
        Assert.Equal(2, changes);
        Assert.True(GM.GetFristTips(1));
        Assert.False(GM.GetFristTips(2));
    }

    [Fact]
    public void GameManager_EventsAndCLPKeys()
    {
        Boot("game");
        GM.setEventIsOk("door");
        GM.setEventIsOk("box");
        Assert.True(GM.GetEventIsOk("door") && GM.GetEventIsOk("box"));
        Assert.False(GM.GetEventIsOk("key"));
        GM.deleAllEvent();
        Assert.False(GM.GetEventIsOk("door") || GM.GetEventIsOk("box"));
        // Clearing the events also empties the "allEvent" key.
        Assert.Equal("", PlayerPrefs.GetString("allEvent"));

        // Pieces are saved once each, in first-shown order. "piece1" is still added after
        // "piece12", and the repeated "piece1" is not.
        GM.showCLP("piece12");
        GM.showCLP("piece1");
        GM.showCLP("piece1");
        Assert.Equal("piece12,piece1", PlayerPrefs.GetString("allclpItems"));
    }
}
