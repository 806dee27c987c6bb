using System.IO;
using UnityEngine;

public class PanelManager
{
    static PanelManager instance;
    /// <summary>
    /// True while a UI panel covers the game (puzzles then take no input).
    /// </summary>
    public static bool isUiShow;

    public static PanelManager GetInstance()
    {
        if (instance == null)
        {
            instance = new PanelManager();
        }
        return instance;
    }

    /// <summary>
    /// Instantiates the view at Resources path under parent, named after its file.
    /// </summary>
    public Object LoadOther(string path, Transform parent)
    {
        GameObject obj = Object.Instantiate(Resources.Load(path) as GameObject, parent, false);
        obj.name = Path.GetFileName(path);
        return obj;
    }

    public void closeWaiting()
    {
        GameManager.GetInstance().closeWaiting_();
    }

    /// <summary>
    /// Closes the last active view under Canvas_scene/PanelRoot: destroyed, or else hidden (x: no use here).
    /// </summary>
    public void lastPanel(bool destroy, bool x)
    {
        Transform root = GameObject.Find("Canvas_scene/PanelRoot").transform;
        for (int i = root.childCount - 1; i >= 0; i--)
        {
            GameObject view = root.GetChild(i).gameObject;
            if (view.activeSelf)
            {
                if (destroy)
                {
                    Object.Destroy(view);
                }
                else
                {
                    view.SetActive(false);
                }
                return;
            }
        }
    }
}
