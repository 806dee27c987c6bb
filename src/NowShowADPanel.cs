/*
 * Shows a prompt offering to watch an ad, open the store, or go on playing. Awake sets the static
 * instance and PanelManager.isUiShow, and OnDestroy clears that flag. The caller hands in the
 * watch-ad action through showTip. Closing always calls GameManager.upDataADTime before the object
 * is destroyed.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class NowShowADPanel : MonoBehaviour
{
    Transform root;
    Transform removeAD_btn;
    Transform lookBtn;
    Transform goOnGameBtn;
    public Action CB;
    public static NowShowADPanel instance;
    void Awake()
    {
        PanelManager.isUiShow = true;
        instance = this;
        root = transform.Find("root");

        removeAD_btn = root.Find("removeAD");
        lookBtn = root.Find("lookBtn");
        goOnGameBtn = root.Find("goOnGameBtn");

        NewEventInterface.AddOnEvent(removeAD_btn, Click);
        NewEventInterface.AddOnEvent(lookBtn, Click);
        NewEventInterface.AddOnEvent(goOnGameBtn, Click);

        root.Find("taitl").GetComponent<Text>().text = otherInfo.getInfo(119);
        root.Find("miaoshu").GetComponent<Text>().text = otherInfo.getInfo(120);
        root.Find("121").GetComponent<Text>().text = otherInfo.getInfo(121);
        root.Find("removeAD/Text").GetComponent<Text>().text = otherInfo.getInfo(122);

        // The continue button's visibility flips on each opening: if showGoToGameBtn starts true,
        // the first panel shows the button, the next hides it, and so on.
        if (GameManager.showGoToGameBtn)
        {
            goOnGameBtn.gameObject.SetActive(true);
        }
        else
        {
            goOnGameBtn.gameObject.SetActive(false);
        }
        GameManager.showGoToGameBtn = !GameManager.showGoToGameBtn;

    }

    /// <summary>
    /// Only stores the callback; it runs when the look button is pressed.
    /// </summary>
    public void showTip(Action _cb)
    {
        CB = _cb;
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == removeAD_btn)
        {
            // The store opens, but this panel stays open.
            GameManager.GetInstance().showStore();
        }
        else if (tr ==  lookBtn)
        {
            // With no callback set, the look button only plays the sound and the panel stays open.
            if (CB != null)
            {
                // The callback runs before close, so it runs before upDataADTime.
                CB.Invoke();
                close();
            }
        }
        else if (tr == goOnGameBtn)
        {
            close();
        }
    }

    public void close()
    {
        GameManager.GetInstance().upDataADTime();
        Destroy(gameObject);
    }
    private void OnDestroy()
    {
        PanelManager.isUiShow = false;
    }
}
