/*
 * Settings menu with six buttons. Awake finds them and registers one Click handler for all of
 * them, and isUiShow stays true while the menu exists. Every click runs the chosen GameManager
 * action and then destroys the menu, which clears isUiShow in OnDestroy.
 */
using DG.Tweening;
using UnityEngine;

public class setingPanel : MonoBehaviour
{
    Transform root;
    Transform freeTip;
    Transform pjBtn;
    Transform storeBtn;
    Transform voiceBtn;
    Transform returnBtn;
    Transform goHomeBtn;
    // Use this for initialization
    void Awake()
    {
        // OnDestroy resets this flag, so it stays true only while the menu exists.
        PanelManager.isUiShow = true;
        root = transform.Find("root");

        freeTip = root.Find("freeTip");
        pjBtn = root.Find("pjBtn");
        storeBtn = root.Find("storeBtn");
        voiceBtn = root.Find("voiceBtn");
        returnBtn = root.Find("returnBtn");
        goHomeBtn = root.Find("goHomeBtn");

        NewEventInterface.AddOnEvent(freeTip, Click);
        NewEventInterface.AddOnEvent(pjBtn, Click);
        NewEventInterface.AddOnEvent(storeBtn, Click);
        NewEventInterface.AddOnEvent(voiceBtn, Click);
        NewEventInterface.AddOnEvent(returnBtn, Click);
        NewEventInterface.AddOnEvent(goHomeBtn, Click);
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        // Each branch only starts another panel or scene; the menu itself closes after the chain.
        if (tr == freeTip)
        {
            GameManager.GetInstance().showSDPanel();
        }
        else if (tr == pjBtn)
        {
            GameManager.GetInstance().goPJPanel();
        }
        else if (tr == storeBtn)
        {
            GameManager.GetInstance().showStore();
        }
        else if (tr == voiceBtn)
        {
            GameManager.GetInstance().showVoicePanel();
        }
        else if (tr == returnBtn)
        {

        }
        else if (tr == goHomeBtn)
        {
            GameManager.GetInstance().goHome("home");
        }
        // Reached for every button, so each action is followed by closing this menu.
        close();
    }

    void close()
    {
        Destroy(gameObject);
    }

    private void OnDestroy()
    {
        PanelManager.isUiShow = false;
    }
}
