using UnityEngine;

/// <summary>
/// Base of every puzzle. onOpen records the puzzle solved (by its id, CallOverMethodString) and
/// shows / hides the two lists; a puzzle saved as solved shows them again whenever it is shown.
/// </summary>
public class baseGuizi : MonoBehaviour
{
    public int LevelInGame;
    public int sceneInGame;
    public string CallOverMethodString = string.Empty;
    public string saveOpenInfoKey = string.Empty;
    public GameObject[] 完成后要打开的物体列表 = new GameObject[0];
    public GameObject[] 完成后要关闭的物体列表 = new GameObject[0];

    protected virtual void Awake()
    {
        setLevelInGame();
    }

    /// <summary>
    /// Records this puzzle as the open one (the GAMEPASS purchase opens it).
    /// </summary>
    protected virtual void OnEnable()
    {
        GameManager.xiaoGame = LevelInGame + "_" + sceneInGame + "_" + CallOverMethodString;
        GameManager.xiaoGameTR = transform;
        if (CallOverMethodString != string.Empty && SQLManager.GetInstance().GetOverGuiZi(LevelInGame, sceneInGame, int.Parse(CallOverMethodString)) == 1)
        {
            showOpen();
        }
    }

    public void setLevelInGame()
    {
        LevelInGame = GameManager.cur_level;
        sceneInGame = GameManager.cur_scene;
    }

    /// <summary>
    /// False while a UI panel covers the game.
    /// </summary>
    public bool GetCanOp()
    {
        return !PanelManager.isUiShow;
    }

    public void onOpen()
    {
        if (CallOverMethodString != string.Empty)
        {
            SQLManager.GetInstance().SaveOverGuiZi(LevelInGame, sceneInGame, int.Parse(CallOverMethodString), 1);
        }
        showOpen();
    }

    void showOpen()
    {
        for (int i = 0; i < 完成后要打开的物体列表.Length; i++)
        {
            完成后要打开的物体列表[i].SetActive(true);
        }
        for (int i = 0; i < 完成后要关闭的物体列表.Length; i++)
        {
            完成后要关闭的物体列表[i].SetActive(false);
        }
    }

    /// <summary>
    /// Shows the puzzle's "passBtn" child, when it has one: a click buys the skip (GAMEPASS),
    /// whose purchase opens this puzzle.
    /// </summary>
    protected void showPassBtn()
    {
        Transform passBtn = transform.Find("passBtn");
        if (passBtn == null)
        {
            return;
        }
        passBtn.gameObject.SetActive(true);
        NewEventInterface.AddOnEvent(passBtn, tr => GameManager.GetInstance().BuyProduct(PayManager.GAMEPASS));
    }

    protected void OtherCheck()
    {
        onOpen();
    }

    /// <summary>
    /// Level or scene -1 means this puzzle's own.
    /// </summary>
    public string GetOtherInfo(string key, string def = "", int level = -1, int scene = -1)
    {
        return SQLManager.GetInstance().GetOtherInfo(key, def, level == -1 ? LevelInGame : level, scene == -1 ? sceneInGame : scene);
    }

    public void SetOtherInfo(string key, string value, int level = -1, int scene = -1)
    {
        SQLManager.GetInstance().SetOtherInfo(key, value, level == -1 ? LevelInGame : level, scene == -1 ? sceneInGame : scene);
    }

    /// <summary>
    /// Called by _Timer; puzzles that use one override it.
    /// </summary>
    public virtual void onTimer(int timerID, int userArg)
    {
    }
}
