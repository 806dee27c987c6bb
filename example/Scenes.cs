// The host's scenes: what Unity's scene files would hold, built in code (engine scenes are not
// written). Panels the game opens come from src/Resources, never from here.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The first scene's objects that live on: the GameManager and the services.</summary>
    public static void Boot()
    {
        Engine.SceneLoader = Build;
        GameManager.GetInstance();
        GameObject services = new GameObject("main");
        services.AddComponent<addMusicManager>();
        services.AddComponent<otherInfo>();
        services.AddComponent<readTipData>();
        services.AddComponent<WRText>();
        UnityEngine.Object.DontDestroyOnLoad(services);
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
        Canvas("Canvas_ui", "Root");
        Canvas("Canvas_scene", "PanelRoot");
        Canvas("Canvas_talk", "Root");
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

    public static Text Label(Transform parent, string path, string text = "")
    {
        Text t = Go(parent, path, typeof(Text)).GetComponent<Text>();
        t.text = text;
        return t;
    }

    static void Home()
    {
    }

    static void Game()
    {
        GameManager.GetInstance().loadOver();
    }

    static readonly Dictionary<string, Action<Transform>> Puzzles = new Dictionary<string, Action<Transform>>();
}
