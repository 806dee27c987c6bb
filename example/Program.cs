// The console host: it does the engine's part that Unity's player would do (boot scene, scenes,
// frames, input) and nothing else. Commands are read one a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    const float Frame = 1f / 30f;

    static int Main(string[] args)
    {
        string server = "http://127.0.0.1:8765/", scene = "home";
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--server") server = args[++i];
            else if (args[i] == "--data") Application.persistentDataPath = args[++i];
            else if (args[i] == "--version-code") Engine.InstalledVersionCode = int.Parse(args[++i]);
            else scene = args[i];
        }
        if (!server.EndsWith("/")) server += "/";
        GameManager.MoreGameURL = server;
        GameManager.ADConfigURL = server;
        GameManager.updataURL = server.TrimEnd('/');

        Scenes.Boot(scene);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            if (!Execute(line)) break;
        }
        return 0;
    }

    /// <summary>Runs one command, then one frame; false for quit.</summary>
    public static bool Execute(string line)
    {
        bool goOn = true;
        try
        {
            goOn = Run(line.Split(' ', 2)[0], line.Contains(' ') ? line.Split(' ', 2)[1].Trim() : string.Empty);
        }
        catch (Exception e)
        {
            Console.WriteLine("! " + e.Message);
        }
        Engine.Step(Frame);
        return goOn;
    }

    static bool Run(string command, string arg)
    {
        switch (command)
        {
            case "scene": Scenes.Load(arg); break;
            case "click": Click(Find(arg)); break;
            case "down": Down(Find(arg)); break;
            case "up": Up(Find(arg)); break;
            case "hold":
                int cut = arg.LastIndexOf(' ');
                GameObject held = Find(arg.Substring(0, cut));
                Down(held);
                Engine.Run(float.Parse(arg.Substring(cut + 1), CultureInfo.InvariantCulture), Frame);
                Up(held);
                break;
            case "give": gameSceneManager.instance.getItem(null, arg); break;
            case "select": Click(gameSceneManager.instance.transform.Find(arg).gameObject); break;
            case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture), Frame); break;
            case "tree":
                foreach (Transform t in arg.Length == 0 ? Engine.Roots.Select(r => r.transform) : new[] { Find(arg).transform })
                    Tree(t, 0);
                break;
            case "net":
                Application.internetReachability = arg == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            case "quit": return false;
            default: Console.WriteLine("! unknown command " + command); break;
        }
        return true;
    }

    /// <summary>A path from a root ("Canvas_ui/Root/uiPanel"), or from any object whose name is
    /// the path's first part ("g3_light/btns1").</summary>
    public static GameObject Find(string path)
    {
        string[] parts = path.Split('/', 2);
        foreach (Transform t in Engine.Roots.SelectMany(r => All(r.transform)).OrderBy(t => t.gameObject.activeInHierarchy ? 0 : 1))
        {
            if (t.name != parts[0]) continue;
            Transform found = parts.Length == 1 ? t : t.Find(parts[1]);
            if (found != null) return found.gameObject;
        }
        throw new ArgumentException("no object " + path);
    }

    static System.Collections.Generic.IEnumerable<Transform> All(Transform t)
    {
        yield return t;
        for (int i = 0; i < t.childCount; i++)
            foreach (Transform c in All(t.GetChild(i))) yield return c;
    }

    static PointerEventData Pointer() { return new PointerEventData(EventSystem.current); }

    /// <summary>A pointer event, as the event system's raycast delivers it: it sees graphics, so an
    /// object that only a collider makes tappable (a sprite) gets OnMouse… alone.</summary>
    static void Send<T>(GameObject go, ExecuteEvents.EventFunction<T> e) where T : IEventSystemHandler
    {
        if (go.GetComponent<Graphic>() != null || go.GetComponent<Collider>() == null) ExecuteEvents.Execute(go, Pointer(), e);
    }

    static void Down(GameObject go)
    {
        Send(go, ExecuteEvents.pointerDownHandler);
        Engine.SendMouseEvent(go, "OnMouseDown");
    }

    static void Up(GameObject go)
    {
        Send(go, ExecuteEvents.pointerUpHandler);
        Engine.SendMouseEvent(go, "OnMouseUp");
    }

    /// <summary>A tap: press, release, click, as the event system and OnMouse… deliver it. Like
    /// Unity's raycast, a graphic that is not a raycast target or not active takes no tap.</summary>
    static void Click(GameObject go)
    {
        Graphic g = go.GetComponent<Graphic>();
        if (!go.activeInHierarchy || (g != null && !g.raycastTarget))
        {
            Console.WriteLine("! " + go.name + " takes no tap");
            return;
        }
        Down(go);
        Up(go);
        Send(go, ExecuteEvents.pointerClickHandler);
        Engine.SendMouseEvent(go, "OnMouseUpAsButton");
    }

    /// <summary>name, active, components, Text (a line break shown as ↵), Image alpha, rotation,
    /// position, scale.</summary>
    static void Tree(Transform t, int depth)
    {
        GameObject go = t.gameObject;
        string line = new string(' ', depth * 2) + (go.activeSelf ? "" : "-") + go.name;
        string scripts = string.Join(",", go.GetComponents<Component>().Where(c => !(c is Transform) && !(c is Graphic)).Select(c => c.GetType().Name));
        if (scripts.Length > 0) line += " [" + scripts + "]";
        Text text = go.GetComponent<Text>();
        if (text != null) line += " \"" + text.text.Replace("\n", "↵") + "\"";
        Image image = go.GetComponent<Image>();
        if (image != null && image.color.a < 1) line += " alpha=" + image.color.a.ToString("0.##", CultureInfo.InvariantCulture);
        float z = t.localEulerAngles.z;
        if (Math.Abs(z) > 0.01f && Math.Abs(z - 360) > 0.01f) line += " rot=" + z.ToString("0.#", CultureInfo.InvariantCulture);
        if (t.localPosition != Vector3.zero) line += " pos=" + t.localPosition;
        if (t.localScale != Vector3.one) line += " scale=" + t.localScale;
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) Tree(t.GetChild(i), depth + 1);
    }
}
