// The host's scenes: what Unity's scene files would hold, built in code (engine scenes are not
// written). Panels the game opens come from src/Resources, never from here.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The first scene: the GameManager, the services and the canvases, with SCENE's
    /// objects; then its first frame (the GameManager's Start keeps it across scenes).</summary>
    public static void Boot(string scene)
    {
        Engine.SceneLoader = Build;
        GameManager.GetInstance();
        GameObject services = new GameObject("main");
        services.AddComponent<addMusicManager>();
        services.AddComponent<otherInfo>();
        services.AddComponent<readTipData>();
        services.AddComponent<WRText>();
        UnityEngine.Object.DontDestroyOnLoad(services);
        Build(scene);
        Engine.Step(1f / 30f);
    }

    /// <summary>Loads a scene as the game does: the old one goes, then Build makes the new one.</summary>
    public static void Load(string name)
    {
        Application.LoadLevelAsync(name);
        Engine.Step(0);
    }

    /// <summary>Builds a scene: home, game, a puzzle class name, or the game's own "loading"
    /// (which goes home for level 122, else to the current level's game scene).</summary>
    static void Build(string name)
    {
        if (name == "loading") name = GameManager.cur_level == 122 ? "home" : "game";
        if (GameObject.Find("Canvas_ui") == null)
        {
            Canvas("Canvas_ui", "Root");
            Canvas("Canvas_scene", "PanelRoot");
            Canvas("Canvas_talk", "Root");
        }
        if (name == "home") Home();
        else if (name == "game") Game();
        else if (Puzzles.ContainsKey(name))
        {
            Game();
            Transform view = Go(GameObject.Find("Canvas_scene/PanelRoot").transform, name).transform;
            view.gameObject.SetActive(false);
            Puzzles[name](view);
            view.gameObject.SetActive(true);
        }
        else Debug.Log("No scene " + name);
    }

    static void Canvas(string name, string root)
    {
        Go(new GameObject(name).transform, root);
    }

    /// <summary>A new object under parent (a path makes the missing objects on the way).</summary>
    public static GameObject Go(Transform parent, string path, params Type[] components)
    {
        foreach (string part in path.Split('/'))
            parent = parent.Find(part) ?? new GameObject(part).transform.With(t => t.SetParent(parent, false));
        foreach (Type c in components) parent.gameObject.AddComponent(c);
        return parent.gameObject;
    }

    static T With<T>(this T value, Action<T> action)
    {
        action(value);
        return value;
    }

    /// <summary>A tappable picture: an object with an Image.</summary>
    public static Transform Img(Transform parent, string path, bool active = true)
    {
        GameObject go = Go(parent, path, typeof(Image));
        go.SetActive(active);
        return go.transform;
    }

    /// <summary>count pictures path/from .. path/(from + count - 1).</summary>
    static Transform[] Numbered(Transform parent, string path, int from, int count, bool active = true)
    {
        Transform[] all = new Transform[count];
        for (int i = 0; i < count; i++) all[i] = Img(parent, path + "/" + (from + i), active);
        return all;
    }

    /// <summary>A Button whose onClick the inspector points at call.</summary>
    static void OnClick(Transform go, UnityEngine.Events.UnityAction call)
    {
        go.gameObject.AddComponent<Button>().onClick.AddListener(call);
    }

    public static Text Label(Transform parent, string path, string text = "")
    {
        Text t = Go(parent, path, typeof(Text)).GetComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>The home screen and its level select (homePanel, seleLevelPanel).</summary>
    static void Home()
    {
        GameObject home = Go(GameObject.Find("Canvas_scene").transform, "homePanel");
        home.SetActive(false);
        foreach (string button in new[] { "seleLevelBtn", "storeBtn", "restartBtn", "JSBtn", "vedioBtn", "moreGameBtn" })
            Img(home.transform, "root/" + button);
        Label(home.transform, "root/gold");
        Go(home.transform, "root/homeMoreGameRoot");
        GameObject levels = Go(home.transform, "seleLevelPanel");
        levels.SetActive(false);
        Img(levels.transform, "return");
        for (int i = 1; i <= 10; i++) Img(levels.transform, i + "/lock");
        levels.AddComponent<seleLevelPanel>();
        levels.AddComponent<LevelPanel1>();
        home.AddComponent<homePanel>();
        home.SetActive(true);
    }

    /// <summary>The game scene's UI (uiManager), inventory (gameSceneManager) and story objects;
    /// as the loading scene would, it tells the GameManager the level is loaded.</summary>
    static void Game()
    {
        GameObject ui = Go(GameObject.Find("Canvas_ui/Root").transform, "uiPanel");
        ui.SetActive(false);
        Label(ui.transform, "mask/root/Button_Gold/Text");
        Img(ui.transform, "mask/root/Button_Set");
        Img(ui.transform, "mask/root/Button_Help");
        Img(ui.transform, "ADBG");
        ui.AddComponent<uiManager>();
        ui.SetActive(true);
        Go(ui.transform, "bag", typeof(gameSceneManager));
        Story(Go(GameObject.Find("Canvas_scene").transform, "story").transform);
        GameManager.GetInstance().loadOver();
    }

    /// <summary>The objects a level scene holds that start the story panels, each tap one call
    /// with ids of Data/talkInfo and Data/seleInfo.</summary>
    static void Story(Transform story)
    {
        GameManager gm = GameManager.GetInstance();
        OnClick(Img(story, "talk"), () => gm.showTalk(1));
        OnClick(Img(story, "sele"), () => gm.showSele(1));
        OnClick(Img(story, "CLP"), () => gm.showCLP("钥匙碎片"));
        OnClick(Img(story, "dead"), () => gm.showDead(2, 1, "天黑了……", 2f));
        OnClick(Img(story, "tip"), () => gm.showTip(1));
        OnClick(Img(story, "tipTime"), () => gm.showTip(1, 3f));
        OnClick(Img(story, "sleep"), () => gm.showSelep(1, 2f));
    }

    static Dictionary<string, Action<Transform>> s_puzzles;

    /// <summary>Each puzzle scene by its class name: fills the (still inactive) view.</summary>
    public static Dictionary<string, Action<Transform>> Puzzles
    {
        get
        {
            if (s_puzzles == null)
            {
                s_puzzles = new Dictionary<string, Action<Transform>>();
                AddPuzzlesAToG4(s_puzzles);
                AddPuzzlesG5ToG8(s_puzzles);
                AddPuzzlesG8ToZ(s_puzzles);
            }
            return s_puzzles;
        }
    }

    static partial void AddPuzzlesAToG4(Dictionary<string, Action<Transform>> puzzles);
    static partial void AddPuzzlesG5ToG8(Dictionary<string, Action<Transform>> puzzles);
    static partial void AddPuzzlesG8ToZ(Dictionary<string, Action<Transform>> puzzles);

    /// <summary>The puzzle script on its view with the inspector's id, and the object it opens
    /// when solved ("opened", hidden until then) in its 完成后要打开的物体列表.</summary>
    static T Puzzle<T>(Transform view, string id) where T : baseGuizi
    {
        T puzzle = view.gameObject.AddComponent<T>();
        puzzle.CallOverMethodString = id;
        puzzle.完成后要打开的物体列表 = new[] { Img(view, "opened", false).gameObject };
        return puzzle;
    }
}
