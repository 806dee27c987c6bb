using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The home screen, a scene object. Its child "root" holds the buttons, the gold count ("gold") and
/// the place of the more-games strip ("homeMoreGameRoot"); its child "seleLevelPanel" is the level
/// select, hidden until its button is pressed.
/// </summary>
public class homePanel : MonoBehaviour
{
    public static homePanel instance;
    Transform root;
    Transform seleLevel;
    Transform seleLevel_btn;
    Transform store_btn;
    Transform restart_btn;
    Transform JS_btn;
    Transform vedio_btn;
    Transform moreGame_btn;

    void Awake()
    {
        instance = this;
        root = transform.Find("root");
        seleLevel = transform.Find("seleLevelPanel");
        seleLevel_btn = root.Find("seleLevelBtn");
        store_btn = root.Find("storeBtn");
        restart_btn = root.Find("restartBtn");
        JS_btn = root.Find("JSBtn");
        vedio_btn = root.Find("vedioBtn");
        moreGame_btn = root.Find("moreGameBtn");

        NewEventInterface.AddOnEvent(seleLevel_btn, Click);
        NewEventInterface.AddOnEvent(store_btn, Click);
        NewEventInterface.AddOnEvent(restart_btn, Click);
        NewEventInterface.AddOnEvent(JS_btn, Click);
        NewEventInterface.AddOnEvent(vedio_btn, Click);
        NewEventInterface.AddOnEvent(moreGame_btn, Click);
    }

    void Start()
    {
        // The store shows once the payment side is ready (storeIsInitOk), maybe before this start.
        store_btn.gameObject.SetActive(GameManager.storeInitOk);
        upDataGold();
        MoreGameManager.GetInstance().showGameAD("Prefabs/public/homeMoreGame", "homeMoreGameRoot");
    }

    public void upDataGold()
    {
        root.Find("gold").GetComponent<Text>().text = "" + GameManager.GetInstance().getGoldCount();
    }

    public void storeIsInitOk()
    {
        store_btn.gameObject.SetActive(true);
    }

    public void show()
    {
        root.gameObject.SetActive(true);
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == seleLevel_btn)
        {
            root.gameObject.SetActive(false);
            seleLevel.gameObject.SetActive(true);
        }
        else if (tr == store_btn)
        {
            GameManager.GetInstance().showStore();
        }
        else if (tr == restart_btn)
        {
            // restartPanel shows home again when it is cancelled.
            openPanel("restartPanel");
            root.gameObject.SetActive(false);
        }
        else if (tr == JS_btn)
        {
            openPanel("JSPanel");
        }
        else if (tr == vedio_btn)
        {
            openPanel("LookVedioPanel");
        }
        else if (tr == moreGame_btn)
        {
            openPanel("moreGamePanel");
        }
    }

    void openPanel(string panelName)
    {
        PanelManager.GetInstance().LoadOther("Prefabs/public/" + panelName, GameObject.Find("Canvas_ui/Root").transform);
    }
}
