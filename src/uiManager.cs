/*
 * Sets up the in-game bar in Start: it wires the settings and help buttons to Click, writes the
 * gold count after an "X", and hides the ad background when the PlayerPrefs key "ads" is 1.
 * instance is set in Awake so that gameSceneManager can parent its flying item copies to this
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game UI (Canvas_ui/Root/uiPanel): children mask/root/Button_Gold/Text (the gold),
/// mask/root/Button_Set (opens setingPanel), mask/root/Button_Help (hints) and ADBG (the ad
/// banner background).
/// </summary>
public class uiManager : MonoBehaviour
{
    public static uiManager instance;
    Transform setBtn;
    Transform helpBtn;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        setBtn = transform.Find("mask/root/Button_Set");
        helpBtn = transform.Find("mask/root/Button_Help");
        NewEventInterface.AddOnEvent(setBtn, Click);
        NewEventInterface.AddOnEvent(helpBtn, Click);
        // The gold text is written only once here; nothing in this class refreshes it later.
        transform.Find("mask/root/Button_Gold/Text").GetComponent<Text>().text = "X" + GameManager.GetInstance().getGoldCount();
        if (PlayerPrefs.GetInt("ads", 0) == 1)
        {
            HeidADBG();
        }
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == setBtn)
        {
            PanelManager.GetInstance().LoadOther("Prefabs/public/setingPanel", GameObject.Find("Canvas_ui/Root").transform);
        }
        else if (tr == helpBtn)
        {
            GameManager.GetInstance().reqHelp12();
        }
    }

    public void HeidADBG()
    {
        transform.Find("ADBG").gameObject.SetActive(false);
    }
}
