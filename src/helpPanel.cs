/*
 * Draws the current level's hint pages one at a time together with the gold count. A page counts
 * as owned when its number is in GameManager.buyPageCount. Spending a tip on a page writes a
 * PlayerPrefs flag and asks GameManager to rebuild the owned pages. GameManager's buy-page and tip
 * events, subscribed in Awake and removed in OnDestroy, then redraw the page through showPage.
 * Closing scales the root down and destroys the panel when that tween is killed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hint pages of the current level, page by page, and the gold count. A page not owned shows
/// the tip count and a button that spends a tip on it (none left: the store).
/// </summary>
public class helpPanel : MonoBehaviour
{
    public static helpPanel instance;
    Transform root;
    Transform last_btn;
    Transform next_btn;
    Transform close_btn;
    Transform lock_tr;
    Transform unlock_btn;
    /// <summary>
    /// Counts from 1; Click keeps it between 1 and setHelpMaxPage(cur_level).
    /// </summary>
    int nowPage = 1;

    void Awake()
    {
        instance = this;
        root = transform.Find("root");
        last_btn = root.Find("last");
        next_btn = root.Find("next");
        close_btn = root.Find("close");
        lock_tr = root.Find("lock");
        unlock_btn = lock_tr.Find("unlock");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        NewEventInterface.AddOnEvent(last_btn, Click);
        NewEventInterface.AddOnEvent(next_btn, Click);
        NewEventInterface.AddOnEvent(close_btn, Click);
        NewEventInterface.AddOnEvent(unlock_btn, Click);
        // The same showPage handler hangs on both events, so OnDestroy removes it from both;
        // without that, GameManager would keep calling showPage after this panel is gone.
        GameManager.GetInstance().AddEvent_buyPage(showPage);
        GameManager.GetInstance().AddEvent_tip(showPage);
        upDataGoldShow();
        // Rebuilds the owned pages; its event draws the page.
        GameManager.GetInstance().SetbuyPageCount();
    }

    void OnDestroy()
    {
        GameManager.GetInstance().DeleEvent_buyPage(showPage);
        GameManager.GetInstance().DeleEvent_tip(showPage);
    }

    public void upDataGoldShow()
    {
        root.Find("gold").GetComponent<Text>().text = "" + GameManager.GetInstance().getGoldCount();
    }

    void showPage()
    {
        // With buyPageCount {1, 3} and nowPage 2, own is false, so the lock cover shows and the
        // info text is emptied.
        bool own = GameManager.GetInstance().buyPageCount.Contains(nowPage);
        lock_tr.gameObject.SetActive(!own);
        lock_tr.Find("tips").GetComponent<Text>().text = "" + GameManager.GetInstance().getTipsCount();
        root.Find("info").GetComponent<Text>().text = own ? readTipData.getInfo(GameManager.cur_level, nowPage) : "";
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == close_btn)
        {
            root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject); });
            return;
        }
        if (tr == unlock_btn)
        {
            if (GameManager.GetInstance().getTipsCount() > 0)
            {
                GameManager.GetInstance().ChangeTipsCount(-1);
                // On page 2 of level 3 the key is "Tips2_3"; the flag is written before
                // SetbuyPageCount runs.
                PlayerPrefs.SetInt("Tips" + nowPage + "_" + GameManager.cur_level, 1);
                GameManager.GetInstance().SetbuyPageCount();
            }
            else
            {
                GameManager.GetInstance().showStore();
            }
            return;
        }
        // At page 1 or the last page the press changes nothing, but showPage still runs and
        // redraws the tip count.
        if (tr == last_btn && nowPage > 1)
        {
            nowPage--;
        }
        else if (tr == next_btn && nowPage < GameManager.GetInstance().setHelpMaxPage(GameManager.cur_level))
        {
            nowPage++;
        }
        showPage();
    }
}
