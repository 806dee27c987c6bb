using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hint pages of the current level, page by page, and the gold count.
/// </summary>
public class helpPanel : MonoBehaviour
{
    public static helpPanel instance;
    Transform root;
    Transform last_btn;
    Transform next_btn;
    Transform close_btn;
    int nowPage = 1;

    void Awake()
    {
        instance = this;
        root = transform.Find("root");
        last_btn = root.Find("last");
        next_btn = root.Find("next");
        close_btn = root.Find("close");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        NewEventInterface.AddOnEvent(last_btn, Click);
        NewEventInterface.AddOnEvent(next_btn, Click);
        NewEventInterface.AddOnEvent(close_btn, Click);
        upDataGoldShow();
        showPage();
    }

    public void upDataGoldShow()
    {
        root.Find("gold").GetComponent<Text>().text = "" + GameManager.GetInstance().getGoldCount();
    }

    void showPage()
    {
        root.Find("info").GetComponent<Text>().text = readTipData.getInfo(GameManager.cur_level, nowPage);
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == close_btn)
        {
            root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject); });
            return;
        }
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
