using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Downloads the more-games lists once: GameManager.MoreGameURL + "moregame_" + GameID + ".txt"
/// for the more-games panels and "homeicon_" + GameID + ".txt" for the home strip. Plain text, one
/// game a line, "key|icon|address": key counting 1, 2, 3... with no gap, icon a file name under
/// MoreGameURL, address what a click opens.
/// </summary>
public class MoreGameManager : MonoBehaviour
{
    private static MoreGameManager instance;
    public Dictionary<int, Sprite> iconInfo = new Dictionary<int, Sprite>();
    public Dictionary<string, string> urlList = new Dictionary<string, string>();
    public Dictionary<int, Sprite> iconInfo_icon = new Dictionary<int, Sprite>();
    public Dictionary<string, string> urlList_icon = new Dictionary<string, string>();
    bool isLoaded;

    public static MoreGameManager GetInstance()
    {
        if (instance == null)
        {
            GameObject obj = new GameObject("MoreGameManager");
            DontDestroyOnLoad(obj);
            instance = obj.AddComponent<MoreGameManager>();
        }
        return instance;
    }

    void Awake()
    {
        StartCoroutine(loadAll());
    }

    IEnumerator loadAll()
    {
        yield return StartCoroutine(loadList("moregame_", iconInfo, urlList));
        yield return StartCoroutine(loadList("homeicon_", iconInfo_icon, urlList_icon));
        isLoaded = true;
    }

    IEnumerator loadList(string fileName, Dictionary<int, Sprite> icons, Dictionary<string, string> urls)
    {
        WWW www = new WWW(GameManager.MoreGameURL + fileName + GameManager.GameID + ".txt");
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            print(www.error);
            yield break;
        }
        foreach (string line in www.text.Split('\n'))
        {
            string[] game = line.Trim().Split('|');
            if (game.Length < 3)
            {
                continue;
            }
            WWW icon = new WWW(GameManager.MoreGameURL + game[1]);
            yield return icon;
            Texture2D tex = icon.texture;
            int key = int.Parse(game[0]);
            icons[key] = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            urls[key + ""] = game[2];
        }
    }

    /// <summary>
    /// Opens the view under parentPath once both lists are read, if its list has games: the home
    /// strip (parentPath "homeMoreGameRoot", found through the home panel, whose root may be
    /// hidden) on the home-icon list, other views on the more-games list.
    /// </summary>
    public void showGameAD(string viewPath, string parentPath)
    {
        StartCoroutine(showWhenLoaded(viewPath, parentPath));
    }

    IEnumerator showWhenLoaded(string viewPath, string parentPath)
    {
        while (!isLoaded)
        {
            yield return null;
        }
        bool home = parentPath == "homeMoreGameRoot";
        if ((home ? iconInfo_icon : iconInfo).Count > 0)
        {
            PanelManager.GetInstance().LoadOther(viewPath, home ? homePanel.instance.transform.Find("root/homeMoreGameRoot") : GameObject.Find(parentPath).transform);
        }
    }
}
