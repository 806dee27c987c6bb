/*
 * Tests the host's outside services against a local HTTP server started once for the whole class.
 * The server answers requests from files in stubs/server, unless Replaced holds text for that file
 * name. The constructor runs before each test: it points the game's more-games and update
 * addresses at the server, sets the installed version code to 1 and empties Replaced. Tests boot a
 * scene and drive it with commands. They then check printed service calls, list icons, panel
 * visibility and saved PlayerPrefs counters.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The outside services through the host: more games and the update file from a local
/// server serving stubs/server, ads (stand-ins), payments (the stand-in answers unpaid).</summary>
public class ServicesTests : GameTest
{
    /// <summary>
    /// Static, so one server and its listener thread serve every test in the class for the life of
    /// the process.
    /// </summary>
    static readonly string Server = Serve();

    /// <summary>Files the server answers with this text instead of stubs/server's.</summary>
    static readonly Dictionary<string, string> Replaced = new Dictionary<string, string>();

    public ServicesTests()
    {
        // The more-games address keeps its trailing slash, while the update address has it trimmed
        // off.
        GameManager.MoreGameURL = Server;
        GameManager.updataURL = Server.TrimEnd('/');
        Engine.InstalledVersionCode = 1;
        // Replaced is static and read by the server thread, so without this an earlier test's
        // substitutions would carry into the next.
        Replaced.Clear();
    }

    /// <summary>stubs/server over HTTP on a free port of 127.0.0.1.</summary>
    static string Serve()
    {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs", "server"))) dir = Path.GetDirectoryName(dir);
        dir = Path.Combine(dir, "stubs", "server");
        // Binding port 0 lets the OS choose a free port; the probe is stopped so HttpListener can
        // take that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        HttpListener http = new HttpListener();
        http.Prefixes.Add(url);
        http.Start();
        new Thread(() =>
        {
            while (true)
            {
                HttpListenerContext c = http.GetContext();
                // Only the last path segment is kept, so every request maps to a file directly
                // inside stubs/server.
                string file = Path.Combine(dir, Path.GetFileName(c.Request.Url.AbsolutePath));
                // Replaced is checked first, so an empty replacement still answers with an empty
                // body rather than the stub file or a 404.
                if (Replaced.TryGetValue(Path.GetFileName(file), out string text)) c.Response.OutputStream.Write(System.Text.Encoding.UTF8.GetBytes(text));
                else if (File.Exists(file)) c.Response.OutputStream.Write(File.ReadAllBytes(file));
                else c.Response.StatusCode = 404;
                // Closing sends the response, including the 404 case, which writes no body.
                c.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return url;
    }

    static string[] Icons(string view)
    {
        // Returns, in child order, the sprite name of the first child's Image of each item in the
        // view's scroll list.
        return Find(view + "/root/Scroll View/Viewport/Content").transform.Cast<Transform>()
            .Select(item => item.GetChild(0).GetComponent<Image>().sprite.name).ToArray();
    }

    /// <summary>
    /// An unset count reads as 4, the starting tip count the tests compare against.
    /// </summary>
    static int Tips() { return PlayerPrefs.GetInt("TipsCount", 4); }

    /// <summary>
    /// GameObject.Find returns only active objects, so this tests whether the path is currently
    /// shown.
    /// </summary>
    static bool Shown(string path) { return GameObject.Find(path) != null; }

    [Fact]
    public void GameMoreGameListsTheGamesAndAClickOpensOne()
    {
        Boot("AD");
        // The second of waiting lets the list arrive from the local server before the icons are
        // read.
        Do("wait 1");
        Assert.Equal(new[] { "game1", "game2", "game3" }, Icons("gameMoreGame"));
        Assert.Contains("OpenURL: http://www.studio.example/games/3", Said("click item(Clone)/3"));
        Assert.Contains("OpenURL: http://www.studio.example/games/2", Said("click item(Clone)/2/goto"));
    }

    [Fact]
    public void HomeStripAndMoreGamePanelListTheGames()
    {
        Boot("home");
        Do("wait 1");
        Assert.Equal(new[] { "game1", "game2" }, Icons("homeMoreGame"));
        Assert.Contains("OpenURL: http://www.studio.example/games/1", Said("click homeMoreGame/root/Scroll View/Viewport/Content/item(Clone)/1"));
        Do("click moreGameBtn");
        Assert.Equal(new[] { "game1", "game2", "game3" }, Icons("moreGamePanel"));
        Assert.Contains("OpenURL: http://www.studio.example/games/3", Said("click item(Clone)/3/goto"));
    }

    [Fact]
    public void HomeStripOpensOnItsOwnListUnderTheHiddenHome()
    {
        // The named file is answered with an empty body, yet the home strip must still show its
        // two games.
        Replaced["moregame_628.txt"] = "";
        Boot("home");
        Do("click homePanel/root/restartBtn", "wait 1", "click restartPanel/root/quxiao", "wait 0.5");
        Assert.Equal(new[] { "game1", "game2" }, Icons("homeMoreGame"));
    }

    [Fact]
    public void TwoRewardedVideosGiveOneTipAndTheMessage()
    {
        Boot("game");
        // One pass through the settings and ad panels plays a rewarded video; the first pass
        // leaves tips at 4 and the second raises them to 5.
        string[] look = { "click Button_Set", "click setingPanel/root/freeTip", "click ADPanel/root/lookVedio", "wait 0.1" };
        Assert.Contains("Advertisement.Show: rewardedVideo", Said(look));
        Assert.Equal(4, Tips());
        Assert.False(Shown("Canvas_ui/Root/messageBox"));
        Do(look);
        Assert.Equal(5, Tips());
        Assert.Equal(otherInfo.getInfo(336), Find("messageBox/root/message").GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("getRewardCount"));
    }

    [Fact]
    public void TheAdTimerOpensNowShowADPanelWhoseLookButtonPlaysIt()
    {
        Boot("game");
        // At 230 seconds the panel is still closed, and 15 more seconds open it, since its look
        // button is clickable next.
        Do("wait 230");
        Assert.False(Shown("Canvas_ui/Root/NowShowADPanel"));
        Do("wait 15");
        Assert.Contains("Advertisement.Show: video", Said("click NowShowADPanel/root/lookBtn"));
        Assert.False(Shown("Canvas_ui/Root/NowShowADPanel"));
    }

    [Fact]
    public void OnlyTheTestsOwnSuccessAnswerGrantsTheProduct()
    {
        Boot("home");
        Do("wait 1", "click storeBtn", "click storePanel/root/items/6_tips", "click WX_ZFB_payPanel/root/WXBtn", "wait 0.5");
        Assert.Equal(4, Tips());
        // Sending the success result by hand is the only thing that grants the purchase; the tips
        // count goes from 4 to 16.
        GameObject.Find("WX_ZFB_PayManager").SendMessage("PayResult_WX", "SUCCESS");
        Assert.Equal(16, Tips());
    }

    [Fact]
    public void UnpaidAlipayPurchaseShowsTheFailureAndGrantsNothing()
    {
        Boot("game");
        Do("click Button_Set", "click setingPanel/root/storeBtn", "click storePanel/root/items/3", "click WX_ZFB_payPanel/root/ZFBBtn", "wait 0.5");
        Assert.True(GameManager.waitingPanel == null);
        Assert.Equal("支付取消", Find("messageBox/root/message").GetComponent<Text>().text);
        Assert.Equal(0, PlayerPrefs.GetInt("goldCount", 0));
    }

    [Fact]
    public void CancelledWeChatPaymentShowsTheMessageAndTheFreeTipsPanel()
    {
        Boot("game");
        Do("click Button_Set", "click setingPanel/root/storeBtn", "click storePanel/root/items/remove_ad", "click WX_ZFB_payPanel/root/WXBtn", "wait 0.5");
        Assert.Equal("支付取消", Find("messageBox/root/message").GetComponent<Text>().text);
        Assert.True(Shown("Canvas_ui/Root/ADPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("ads", 0));
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(2, false)]
    public void UpdatePanelShowsOnlyWhenTheServersVersionIsNewer(int installed, bool shown)
    {
        // With installed 1 the panel shows and with 2 it does not, so the served version is newer
        // than 1 but not newer than 2.
        Engine.InstalledVersionCode = installed;
        Boot("home");
        Do("wait 0.5");
        Assert.Equal(shown, Shown("Canvas_ui/Root/upDataPanel"));
    }

    [Fact]
    public void UpdatePanelDownloadsFromTheFilesAddressAndCloses()
    {
        Boot("home");
        Do("wait 0.5");
        Assert.Contains("OpenURL: http://www.studio.example/download/628.apk", Said("click upDataPanel/root/download"));
        Do("click upDataPanel/root/close", "wait 0.5");
        Assert.False(Shown("Canvas_ui/Root/upDataPanel"));
    }

    [Fact]
    public void YunbuADOnAndroidHasNoAdReady()
    {
        Application.platform = RuntimePlatform.Android;
        try
        {
            Boot("game");
            Do("wait 0.5");
            ADBase ad = GameObject.Find("ADManager").GetComponent<ADBase>();
            Assert.IsType<YunbuAD>(ad);
            Assert.False(ad.AdIsReady());
            Assert.False(ad.AdRewardVideoReady());
        }
        finally
        {
            // The platform is static, so it is restored here even when an assertion fails, keeping
            // later tests off the Android path.
            Application.platform = RuntimePlatform.LinuxPlayer;
        }
    }
}
