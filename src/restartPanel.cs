/*
 * Asks the player to confirm a full restart. Start finds the buttons, fills the texts and pops the
 * panel in. Cancel or close shrinks the panel and shows the home panel. Yes clears all saved data
 * and goes home.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class restartPanel : MonoBehaviour
{
    Transform close_btn;
    Transform root;
    Transform cancel_btn;
    Transform YES_btn;
    Text te1;
    Text te2;
    // Use this for initialization
    void Start()
    {
        close_btn = transform.Find("root/close");
        cancel_btn = transform.Find("root/quxiao");
        YES_btn = transform.Find("root/yes");
        root = transform.Find("root");

        te1 = root.Find("Text").GetComponent<Text>();
        te2 = root.Find("Text1").GetComponent<Text>();

        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        NewEventInterface.AddOnEvent(cancel_btn, Click);
        NewEventInterface.AddOnEvent(close_btn, Click);
        NewEventInterface.AddOnEvent(YES_btn, Click);

        te1.text = otherInfo.getInfo(8);
        te2.text = otherInfo.getInfo(9);
        YES_btn.Find("Text").GetComponent<Text>().text = otherInfo.getInfo(10);
        cancel_btn.Find("Text").GetComponent<Text>().text = otherInfo.getInfo(11);
    }

    void Click(Transform tr)
    {
        if (tr == cancel_btn || tr == close_btn)
        {
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject); });
            // The home panel is shown at once, while the shrink tween is still running.
            homePanel.instance.show();
        }
        else if (tr == YES_btn)
        {
            // Data is cleared before going home, so the home screen loads with cleared data. This
            // branch plays no sound and has no closing tween.
            reData.clearAllData();
            GameManager.GetInstance().goHome(string.Empty);
        }
    }
}
