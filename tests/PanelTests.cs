/*
 * Tests of each panel loaded from the game's resources, opened through GameManager or by clicking
 * in a booted home or game scene. The helpers read a Text at a path, check that an object at a
 * full path is found by GameObject.Find, and count same-named children so that a panel opened
 * twice shows up as a duplicate. Before checking that a panel is gone after a close click, the
 * tests wait a short time. Texts from the game's data tables are compared through otherInfo ids or
 * readTipData rather than written out, except where a test pins an exact string.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Each panel of src/Resources, opened the game's way: its texts and its buttons.</summary>
public class PanelTests : GameTest
{
    static GameManager GM { get { return GameManager.GetInstance(); } }

    static string TextOf(string path) { return Find(path).GetComponent<Text>().text; }

    /// <summary>Whether the object at this full path exists and is shown.</summary>
    static bool Shown(string path) { return GameObject.Find(path) != null; }

    /// <summary>How many children of the object at path have this name.</summary>
    static int Count(string path, string name)
    {
        // Only direct children are counted.
        Transform t = Find(path).transform;
        return Enumerable.Range(0, t.childCount).Count(i => t.GetChild(i).name == name);
    }

    /// <summary>
    /// Line id of the game's otherInfo table. Comparing against it keeps the tests apart from the
    /// wording.
    /// </summary>
    static string Info(int id) { return otherInfo.getInfo(id); }

    /// <summary>Talk 1 of Data/talkInfo, in file order.</summary>
    static readonly string[] Talk1 = { "这是哪里？门被锁上了。", "找到钥匙，你就能出去。", "好吧，我先四处看看。" };

    [Fact]
    public void MessageBox_ShowsItsTextsAndOkCallsBackOnce()
    {
        Boot("game");
        int calls = 0;
        GM.showMessage("title", "text", () => calls++);
        // The second message arrives while the first is open and is dropped: its texts never show
        // and its callback never runs. The second ok click adds nothing either, so calls ends at
        // 1.
        GM.showMessage("dropped", "dropped", () => calls += 10);
        Assert.Equal("title", TextOf("messageBox/root/message1"));
        Assert.Equal("text", TextOf("messageBox/root/message"));
        Do("click messageBox/root/ok", "click messageBox/root/ok", "wait 0.4");
        Assert.Equal(1, calls);
        Assert.False(Shown("Canvas_ui/Root/messageBox"));
    }

    [Fact]
    public void MessageBoxPanel_ALockedLevelOffersItsUnlock()
    {
        Boot("home");
        Do("click homePanel/root/seleLevelBtn");
        // Level 1 is unlocked on a fresh save and level 3 is locked; clicking a locked level
        // offers its unlock for 1 元.
        Assert.False(Find("seleLevelPanel/1/lock").activeSelf);
        Assert.True(Find("seleLevelPanel/3/lock").activeSelf);
        Do("click seleLevelPanel/3");
        Assert.Equal("提前解锁第三关 1 元", TextOf("messageBoxPanel/root/message"));
        Do("click messageBoxPanel/root/no", "wait 0.4");
        Assert.False(Shown("Canvas_ui/Root/messageBoxPanel"));
        // no closes the offer without starting a purchase. yes opens the waiting panel and the pay
        // panel, and the level stays locked until a payment arrives.
        Assert.True(GameManager.waitingPanel == null);

        Do("click seleLevelPanel/3", "click messageBoxPanel/root/yes", "wait 0.4");
        Assert.False(Shown("Canvas_ui/Root/messageBoxPanel"));
        Assert.True(GameManager.waitingPanel != null);
        Assert.Contains("提前解锁第三关", TextOf("WX_ZFB_payPanel/root/tt"));
        Assert.Equal(0, GameManager.GetLevelState(3));
    }

    [Fact]
    public void NoNetPanel_OpensOnceWhenTheNetGoesAndLeaveQuits()
    {
        Boot("game");
        // While the net is up, 2.5 s pass without the panel.
        Do("wait 2.5");
        Assert.False(Shown("Canvas_ui/Root/NoNetPanel"));
        Do("net off", "wait 3");
        Assert.Equal(1, Count("Canvas_ui/Root", "NoNetPanel"));
        Assert.Equal(new[] { Info(14), Info(15), Info(16), Info(17) },
            new[] { "taitl", "miaoshu", "121", "leaveGame/Text" }.Select(p => TextOf("NoNetPanel/root/" + p)));
        Assert.False(Engine.QuitRequested);
        Do("click NoNetPanel/root/leaveGame");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void ADPanel_FromTheSettingsShowsGoldAndVideosToGo()
    {
        Boot("game");
        GM.AddGold(3);
        PlayerPrefs.SetInt("cur_lookTimes", 1);
        // freeTip closes the settings and opens the AD panel.
        Do("click uiPanel/mask/root/Button_Set", "click setingPanel/root/freeTip");
        Assert.False(Shown("Canvas_ui/Root/setingPanel"));
        Assert.Equal("3", TextOf("ADPanel/root/gold"));
        Assert.Equal(Info(337) + 1 + Info(338), TextOf("ADPanel/root/times"));
        GM.AddGold(2);
        // The gold text follows AddGold while the panel is open: 3 + 2 = 5.
        Assert.Equal("5", TextOf("ADPanel/root/gold"));
        Do("click ADPanel/root/store");
        Assert.False(Shown("Canvas_ui/Root/ADPanel"));
        Assert.True(Shown("Canvas_ui/Root/storePanel"));
        GM.AddGold(1);
        GM.showSDPanel();
        // showSDPanel reopens the AD panel, and its close button works after a 0.1 s wait.
        Do("wait 0.1", "click ADPanel/root/close");
        Assert.False(Shown("Canvas_ui/Root/ADPanel"));
    }

    [Fact]
    public void StorePanel_ShowsPricesAndAProductStartsAPurchase()
    {
        Boot("home");
        // The product tables are filled during the first 0.1 s; the panel's texts are read from
        // them.
        Do("wait 0.1");
        Do("click homePanel/root/storeBtn");
        Transform items = Find("storePanel/root/items").transform;
        Assert.Equal(7, items.childCount);
        foreach (Transform item in items)
            Assert.Equal(PayManager.productBoby[item.name] + " " + PayManager.productPrice[item.name] + " 元", item.Find("Text").GetComponent<Text>().text);
        Assert.Equal("30个金币 6 元", TextOf("storePanel/root/items/3/Text"));
        Do("click storePanel/root/items/3");
        // A product click opens the waiting and pay panels. No payment arrives, so the gold stays
        // 0.
        Assert.True(GameManager.waitingPanel != null);
        Assert.True(Shown("Canvas_ui/Root/WX_ZFB_payPanel"));
        Do("click storePanel/root/close", "wait 0.5");
        Assert.False(Shown("Canvas_ui/Root/storePanel"));
        Assert.Equal(0, GM.getGoldCount());
        Find("homePanel/root/storeBtn").SetActive(false);
        // init of the pay object shows the home store button again.
        GetInstance<ZFB_WXPay>.Instance().init();
        Assert.True(Find("homePanel/root/storeBtn").activeSelf);

        PlayerPrefs.SetInt("firstPay", 1);
        GM.showStore();
        // Once firstPay is set, the store hides its first_recharge product.
        Assert.False(Find("storePanel/root/items/first_recharge").activeSelf);
    }

    [Fact]
    public void WX_ZFB_payPanel_ShowsTheProductAndCloses()
    {
        Boot("game");
        Do("wait 0.1");
        GM.showStore();
        Do("click storePanel/root/items/remove_ad");
        Assert.Equal("购买信息：去除游戏内广告 1 元", TextOf("WX_ZFB_payPanel/root/tt"));
        Do("click WX_ZFB_payPanel/root/closeBtn", "wait 0.5");
        Assert.False(Shown("Canvas_ui/Root/WX_ZFB_payPanel"));
        // Closing the pay panel leaves ads off, and the ad background stays shown.
        Assert.Equal(0, PlayerPrefs.GetInt("ads"));
        Assert.True(Find("uiPanel/ADBG").activeSelf);
    }

    [Fact]
    public void TipPanels_ShowATalkUntilClickedOrForATime()
    {
        Boot("game");
        GM.showTip(1);
        // A second showTip while one is shown still leaves a single panel. Its text is the talk's
        // lines joined by newlines.
        GM.showTip(1);
        Assert.Equal(string.Join("\n", Talk1), TextOf("Canvas_ui/Root/tipPanel"));
        Assert.Equal(1, Count("Canvas_ui/Root", "tipPanel"));
        Do("click tipPanel");
        Assert.False(Shown("Canvas_ui/Root/tipPanel"));

        int over = 0;
        // The timed form uses tipPanel_new: it is still shown at 0.8 s, gone by 1.1 s, and its
        // callback has run once.
        GM.showTip(1, 1f, () => over++);
        Assert.Equal(string.Join("\n", Talk1), TextOf("Canvas_ui/Root/tipPanel_new"));
        Do("wait 0.8");
        Assert.True(Shown("Canvas_ui/Root/tipPanel_new"));
        Assert.Equal(0, over);
        Do("wait 0.3");
        Assert.False(Shown("Canvas_ui/Root/tipPanel_new"));
        Assert.Equal(1, over);
    }

    [Fact]
    public void StoryObject_AChoiceLeadsToItsTalk()
    {
        Boot("game");
        Do("click Canvas_scene/story/sele");
        Assert.Equal("你是谁？", TextOf("selePanel/info/1/Text"));
        // Choice 1 leads, within 1.4 s, to talk 1.
        Do("click selePanel/info/1", "wait 1.4");
        Assert.False(Shown("Canvas_talk/Root/selePanel"));
        Assert.Equal(Talk1[0], TextOf("talkPanel/info/Text"));
        // next starts the next line and quickOverTalkClick shows it whole at once.
        Do("click talkPanel/next", "click talkPanel/quickOverTalkClick");
        Assert.Equal(Talk1[1], TextOf("talkPanel/info/Text"));
        // pass ends the talk early, and the panel is gone 0.4 s later.
        Do("click talkPanel/pass", "wait 0.4");
        Assert.False(Shown("Canvas_talk/Root/talkPanel"));
    }

    [Fact]
    public void TalkPanel_TypesOutEachLineThenCallsBack()
    {
        Boot("game");
        string[] lines = Talk1;
        int over = 0;
        GM.showTalk(1, () => over++);
        Do("wait 0.2");
        Text text = Find("Canvas_talk/Root/talkPanel/info/Text").GetComponent<Text>();
        Do("wait 0.6");
        Assert.False(Find("talkPanel/next").activeSelf);
        // At 0.8 s the first line is only partly typed: the shown text is a proper prefix of it,
        // and next stays hidden. By 1.4 s the line is whole and next shows.
        Assert.NotEqual(lines[0], text.text);
        Assert.StartsWith(text.text, lines[0]);
        Do("wait 0.6");
        Assert.Equal(lines[0], text.text);
        Assert.True(Find("talkPanel/next").activeSelf);
        Do("click talkPanel/next", "click talkPanel/quickOverTalkClick");
        Assert.Equal(lines[1], text.text);
        Assert.Equal("神秘人:", TextOf("talkPanel/pbj"));
        // The last next, on line three, ends the talk. The callback only runs 0.4 s later,
        // together with the panel closing.
        Do("click talkPanel/next", "click talkPanel/quickOverTalkClick", "click talkPanel/next");
        Assert.Equal(0, over);
        Do("wait 0.4");
        Assert.Equal(1, over);
        Assert.False(Shown("Canvas_talk/Root/talkPanel"));

        GM.showTalk(1, () => over++);
        // pass also runs the callback, bringing over to 2.
        Do("wait 0.2", "click talkPanel/pass", "wait 0.4");
        Assert.Equal(2, over);
        Assert.False(Shown("Canvas_talk/Root/talkPanel"));
    }

    [Fact]
    public void SelePanel_ShowsFourChoicesAndAPickCallsBack()
    {
        Boot("game");
        List<int> picked = new List<int>();
        GM.showSele(1, i => picked.Add(i));
        // The four choice texts are read from the choice table for talk 1.
        Assert.Equal(new[] { "你是谁？", "我自己找出口。", "先看看这个房间。", "请再说一遍。" }, new[] { "1", "2", "3", "4" }.Select(n => TextOf("selePanel/info/" + n + "/Text")));
        // Choice 2 closes the panel without opening a talk. Choice 1 opens one. The callback gets
        // the chosen number each time, giving 2 then 1.
        Do("click selePanel/info/2", "wait 0.2");
        Assert.False(Shown("Canvas_talk/Root/selePanel"));
        Assert.False(Shown("Canvas_talk/Root/talkPanel"));
        GM.showSele(1, i => picked.Add(i));
        Do("click selePanel/info/1", "wait 0.2");
        Assert.Equal(new[] { 2, 1 }, picked);
        Assert.True(Shown("Canvas_talk/Root/talkPanel"));
    }

    [Fact]
    public void BlackScreen_ShowsItsTextThenMovesSceneAndTalks()
    {
        Boot("game");
        // The first argument is the scene reached: cur_scene is still 1 at 0.8 s and 3 by 1.1 s,
        // when the black screen is gone. The talk panel opens 0.2 s after that.
        GM.showDead(3, 1, "night", 1f);
        Assert.Equal("night", TextOf("Canvas_scene/PanelRoot/BlackScreen"));
        Do("wait 0.8");
        Assert.Equal(1, GameManager.cur_scene);
        Do("wait 0.3");
        Assert.Equal(3, GameManager.cur_scene);
        Assert.Equal(3, GM.GetCurScene());
        Assert.False(Shown("Canvas_scene/PanelRoot/BlackScreen"));
        Do("wait 0.2");
        Assert.True(Shown("Canvas_talk/Root/talkPanel"));
    }

    [Fact]
    public void CLPPanel_ShowsANewPieceOnceAndClickCloses()
    {
        Boot("game");
        GM.showCLP("gem");
        Assert.Equal("gem", TextOf("Canvas_talk/Root/CLPPanel"));
        Do("click CLPPanel");
        Assert.False(Shown("Canvas_talk/Root/CLPPanel"));
        // The piece was saved when first shown, so showing it again opens nothing.
        GM.showCLP("gem");
        Assert.False(Shown("Canvas_talk/Root/CLPPanel"));
    }

    [Fact]
    public void Waiting_OpensWhereTheSceneHasRoomAndCloses()
    {
        Boot("home");
        GM.showWaiting(0);
        GameObject first = GameManager.waitingPanel;
        // In the home scene the waiting panel goes under Canvas_scene. closeWaiting destroys it,
        // and the reference reads as null after one frame.
        Assert.Equal("Canvas_scene", first.transform.parent.name);
        GM.closeWaiting();
        Engine.Step(0);
        Assert.True(first == null);

        Scenes.Load("game");
        GM.showWaiting(1);
        first = GameManager.waitingPanel;
        // In the game scene a second showWaiting replaces the first under Canvas_ui/Root, and the
        // first is destroyed by the next wait. The replacement closes on its own: it is still
        // there at 0.1 s and gone by 1.1 s.
        GM.showWaiting(1);
        Assert.Same(Find("Canvas_ui/Root").transform, GameManager.waitingPanel.transform.parent);
        Do("wait 0.1");
        Assert.True(first == null);
        Assert.True(GameManager.waitingPanel != null);
        Do("wait 1");
        Assert.True(GameManager.waitingPanel == null);
    }

    [Fact]
    public void ViewsWithoutScript_SleepUpdateVoiceAndFirstPay()
    {
        Boot("game");
        GM.showSelep(1, 1f);
        Assert.True(Shown("Canvas_ui/Root/sleepPanel"));
        // The sleep panel shows; the tip with talk 1 is absent at 0.8 s and follows by 1.1 s.
        Do("wait 0.8");
        Assert.False(Shown("Canvas_ui/Root/tipPanel"));
        Do("wait 0.3");
        Assert.Equal(string.Join("\n", Talk1), TextOf("Canvas_ui/Root/tipPanel"));

        GM.showUpdataSJ();
        // Asking twice for the update panel still leaves one panel.
        GM.showUpdataSJ();
        Assert.Equal(1, Count("Canvas_ui/Root", "UpdataSJ"));

        Do("click uiPanel/mask/root/Button_Set", "click setingPanel/root/voiceBtn");
        Assert.True(Shown("Canvas_ui/Root/voicePanel"));

        GM.showFristPay();
        Assert.True(Shown("Canvas_ui/Root/uiPanel/FirstPayPanel"));
        PlayerPrefs.SetInt("firstPay", 1);
        // Once firstPay is set, showFristPay adds no second FirstPayPanel.
        GM.showFristPay();
        Assert.Equal(1, Count("uiPanel", "FirstPayPanel"));
    }

    [Fact]
    public void HelpPanel_FreeFirstPageThenATipPerPageThenTheStore()
    {
        Boot("game");
        GM.AddGold(6);
        // Page 1 of level 1 is free, and last on page 1 keeps page 1.
        Do("click uiPanel/mask/root/Button_Help", "click helpPanel/root/last");
        Assert.Equal(readTipData.getInfo(1, 1), TextOf("helpPanel/root/info"));
        Assert.False(Shown("Canvas_ui/Root/helpPanel/root/lock"));
        Do("click helpPanel/root/next");
        // Page 2 is locked: its text is empty and the lock shows the 4 tips a fresh save starts
        // with.
        Assert.Equal("", TextOf("helpPanel/root/info"));
        Assert.Equal("4", TextOf("helpPanel/root/lock/tips"));
        // unlock spends one tip, not gold. The page shows at once and stays bought, and the gold
        // stays at 6.
        Do("click helpPanel/root/lock/unlock");
        Assert.Equal(readTipData.getInfo(1, 2), TextOf("helpPanel/root/info"));
        Assert.False(Shown("Canvas_ui/Root/helpPanel/root/lock"));
        for (int i = 0; i < 8; i++) Do("click helpPanel/root/next");
        GM.ChangeTipsCount(-3);
        // 4 − 1 − 3 = 0 tips, so unlock opens the store instead and the page stays empty.
        Assert.Equal("0", TextOf("helpPanel/root/lock/tips"));
        Do("click helpPanel/root/lock/unlock");
        Assert.True(Shown("Canvas_ui/Root/storePanel"));
        Assert.Equal("", TextOf("helpPanel/root/info"));
        Do("click helpPanel/root/close", "wait 0.5");
        Assert.False(Shown("Canvas_ui/Root/helpPanel"));
        Assert.Equal(6, GM.getGoldCount());
        Assert.True(GM.GetLevelTips(1, 2));
    }

    [Fact]
    public void HelpPanel_Level2PageBoughtWithGoldAllTipsOwnsTheRest()
    {
        GameManager.cur_level = 2;
        Boot("game");
        GM.AddGold(6);
        Do("click uiPanel/mask/root/Button_Help");
        // Opening level 2's help takes 5 of the 6 gold for its first page, leaving "1".
        Assert.Equal("1", TextOf("helpPanel/root/gold"));
        Assert.Equal(readTipData.getInfo(2, 1), TextOf("helpPanel/root/info"));
        Assert.NotEqual("", TextOf("helpPanel/root/info"));
        Do("click helpPanel/root/next");
        Assert.True(Shown("Canvas_ui/Root/helpPanel/root/lock"));
        // Buying all tips unlocks the open page at once, without reopening the panel.
        GameManager.payManager.OnBuy(PayManager.ALLTIP);
        Assert.Equal(readTipData.getInfo(2, 2), TextOf("helpPanel/root/info"));
    }

    [Fact]
    public void SetingPanel_EachButtonDoesItsPartAndCloses()
    {
        Boot("game");
        Dictionary<string, string> opens = new Dictionary<string, string>
        {
            { "pjBtn", null }, { "storeBtn", "storePanel" }, { "voiceBtn", "voicePanel" }, { "returnBtn", null },
        };
        foreach (KeyValuePair<string, string> button in opens)
        {
            Do("click uiPanel/mask/root/Button_Set");
            // While the settings panel is open, PanelManager.isUiShow is true.
            Assert.True(PanelManager.isUiShow);
            Do("click setingPanel/root/" + button.Key);
            Assert.False(Shown("Canvas_ui/Root/setingPanel"));
            // Each button closes the settings panel. The store and voice buttons also open their
            // panels.
            if (button.Value != null) Assert.True(Shown("Canvas_ui/Root/" + button.Value), button.Key);
        }
        // goHomeBtn leaves the game scene for the home panel.
        Do("click uiPanel/mask/root/Button_Set", "click setingPanel/root/goHomeBtn");
        Assert.True(homePanel.instance != null);
        Assert.True(gameSceneManager.instance == null);
    }

    [Fact]
    public void JSPanel_PagesFromHomeAndCloses()
    {
        Boot("home");
        Do("click homePanel/root/JSBtn");
        Assert.Equal(Info(11), TextOf("JSPanel/root/biaoti"));
        Assert.Equal(Info(6), TextOf("JSPanel/root/neirong"));
        Assert.False(Find("JSPanel/root/last").activeSelf);
        for (int i = 0; i < 4; i++) Do("click JSPanel/root/next");
        Assert.Equal(Info(10), TextOf("JSPanel/root/neirong"));
        Assert.False(Find("JSPanel/root/next").activeSelf);
        Do("click JSPanel/root/last");
        Assert.Equal(Info(9), TextOf("JSPanel/root/neirong"));
        Assert.True(Find("JSPanel/root/next").activeSelf && Find("JSPanel/root/last").activeSelf);
        Do("click JSPanel/root/close", "wait 0.5");
        Assert.False(Shown("Canvas_ui/Root/JSPanel"));
    }

    [Fact]
    public void LookVedioPanel_EachOfferOnce()
    {
        Boot("home");
        Do("click homePanel/root/vedioBtn");
        Assert.Equal(Enumerable.Range(1, 6).Select(Info),
            new[] { "biaoti", "neirong1", "neirong2", "neirong3", "LookVedio/Text", "pjBtn/Text" }.Select(p => TextOf("LookVedioPanel/root/" + p)));
        Do("click LookVedioPanel/root/LookVedio", "wait 0.5");
        Assert.False(Shown("Canvas_ui/Root/LookVedioPanel"));
        // The first LookVedio click closes the panel and sets lookVedio to 1. A second time the
        // offer is spent, so the panel stays open.
        Assert.Equal(1, PlayerPrefs.GetInt("lookVedio"));

        Do("click homePanel/root/vedioBtn", "click LookVedioPanel/root/LookVedio", "wait 0.5");
        Assert.True(Shown("Canvas_ui/Root/LookVedioPanel"));
        Assert.False(GameManager.CanShowFirstTip());
        // pjBtn closes the panel and allows the first tip. The next time the panel opens, pjBtn
        // cannot be clicked.
        Do("click LookVedioPanel/root/pjBtn", "wait 0.5");
        Assert.False(Shown("Canvas_ui/Root/LookVedioPanel"));
        Assert.True(GameManager.CanShowFirstTip());
        Do("click homePanel/root/vedioBtn");
        Assert.False(Find("LookVedioPanel/root/pjBtn").GetComponent<Button>().interactable);
        Do("click LookVedioPanel/root/close", "wait 0.5");
        Assert.False(Shown("Canvas_ui/Root/LookVedioPanel"));
    }

    [Fact]
    public void NowShowADPanel_ContinueClosesAndTheButtonShowsEveryOtherTime()
    {
        Boot("game");
        Do("wait 0.1");
        ADManager ads = GetInstance<ADManager>.Instance();
        ads.showInter();
        Assert.Equal(new[] { Info(119), Info(120), Info(121), Info(122) },
            new[] { "taitl", "miaoshu", "121", "removeAD/Text" }.Select(p => TextOf("NowShowADPanel/root/" + p)));
        Assert.True(PanelManager.isUiShow);
        // removeAD opens the store on top and leaves this panel open. goOnGameBtn closes it and
        // clears isUiShow.
        Do("click NowShowADPanel/root/removeAD");
        Assert.True(Shown("Canvas_ui/Root/storePanel"));
        Do("click NowShowADPanel/root/goOnGameBtn");
        Assert.False(Shown("Canvas_ui/Root/NowShowADPanel"));
        Assert.False(PanelManager.isUiShow);
        ads.showInter();
        // On the second interstitial the continue button is hidden.
        Assert.False(Find("NowShowADPanel/root/goOnGameBtn").activeSelf);
        PlayerPrefs.SetInt("ads", 1);
        ads.showInter();
        // With ads bought, showInter adds no second panel.
        Assert.Equal(1, Count("Canvas_ui/Root", "NowShowADPanel"));
    }

    [Fact]
    public void RestartPanel_CancelShowsHomeAndYesClearsTheSave()
    {
        Boot("home");
        GM.AddGold(5);
        SQLManager.GetInstance().SaveOverGuiZi(1, 1, 3, 1);
        Do("click homePanel/root/restartBtn");
        // The restart panel hides the home root while it is open. quxiao shows it again and keeps
        // the save, so the gold stays 5.
        Assert.False(Find("homePanel/root").activeSelf);
        Assert.Equal(new[] { Info(8), Info(9), Info(10), Info(11) },
            new[] { "Text", "Text1", "yes/Text", "quxiao/Text" }.Select(p => TextOf("restartPanel/root/" + p)));
        Do("click restartPanel/root/quxiao", "wait 0.5");
        Assert.True(Find("homePanel/root").activeSelf);
        Assert.False(Shown("Canvas_ui/Root/restartPanel"));
        Assert.Equal(5, GM.getGoldCount());

        Do("click homePanel/root/restartBtn", "click restartPanel/root/yes");
        // yes clears the gold and puzzle state, sets cur_level to 122, closes the panel and shows
        // the home root.
        Assert.Equal(0, GM.getGoldCount());
        Assert.Equal(0, SQLManager.GetInstance().GetOverGuiZi(1, 1, 3));
        Assert.Equal(122, GameManager.cur_level);
        Assert.False(Shown("Canvas_ui/Root/restartPanel"));
        Assert.True(Find("homePanel/root").activeSelf);
    }

    [Fact]
    public void MoreGamePanels_OpenEmptyWithoutAServer()
    {
        Boot("home");
        Do("wait 0.5");
        // GameTest points the URLs at a port that refuses connections. So the home's more-game row
        // stays hidden, and both more-game lists open with no entries.
        Assert.False(Shown("Canvas_scene/homePanel/root/homeMoreGameRoot/homeMoreGame"));
        Do("click homePanel/root/moreGameBtn");
        Assert.Equal(Info(12), TextOf("moreGamePanel/root/biaoti"));
        Assert.Equal(0, Find("moreGamePanel/root/Scroll View/Viewport/Content").transform.childCount);
        Do("click moreGamePanel/root/close", "wait 0.5");
        Assert.False(Shown("Canvas_ui/Root/moreGamePanel"));
        PanelManager.GetInstance().LoadOther("Prefabs/public/homeMoreGame", Find("homeMoreGameRoot").transform);
        Assert.Equal(0, Find("homeMoreGame/root/Scroll View/Viewport/Content").transform.childCount);
    }
}
