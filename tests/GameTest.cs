using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, its own save folder and the game's statics as
/// a fresh start has them; it fails if the engine logged an error or exception.</summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter errors = new StringWriter();
    readonly TextWriter console = Console.Error;
    readonly string save = Path.Combine(Path.GetTempPath(), "escape-room-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Engine.Reset();
        Application.persistentDataPath = save;
        Console.SetError(errors);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        PayManager.productPrice.Clear();
        PayManager.productBoby.Clear();
        PayManager.GoldS.Clear();
        PayManager.initFinish = false;
        PanelManager.isUiShow = false;
        GameManager.cur_level = 1;
        GameManager.cur_scene = 1;
        GameManager.xiaoGame = string.Empty;
        GameManager.storeInitOk = false;
        GameManager.showGoToGameBtn = true;
        // No server unless a test starts one: a refused connection answers at once.
        GameManager.MoreGameURL = "http://127.0.0.1:9/";
        GameManager.updataURL = "http://127.0.0.1:9";
    }

    /// <summary>What the host does at start: the first scene with SCENE, and its first frame.</summary>
    protected static void Boot(string scene)
    {
        Scenes.Boot(scene);
    }

    /// <summary>A host command (click PATH, give ITEM, select ITEM, wait S, ...).</summary>
    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Program.Execute(line);
    }

    /// <summary>What the game prints while the host runs these commands.</summary>
    protected static string Said(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter said = new StringWriter();
        Console.SetOut(said);
        try { Do(lines); }
        finally { Console.SetOut(console); }
        return said.ToString();
    }

    protected static GameObject Find(string path) { return Program.Find(path); }

    public void Dispose()
    {
        if (Directory.Exists(save)) Directory.Delete(save, true);
        Console.SetError(console);
        Assert.Empty(errors.ToString());
    }
}
