/*
 * Shows a reward panel with a watch-video button and a rating button, each of which can pay out
 * only once. Awake fills six text entries and disables any button whose PlayerPrefs flag is
 * already 1. onClick runs the chosen action, sets that flag, and then shrinks and destroys the
 * panel for every button. Because of the flags, a player who has watched the video or rated the
 * game finds that button greyed out the next time the panel opens.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LookVedioPanel : MonoBehaviour
{
    Transform vedio_btn;
    Transform pj_btn;
    Transform close_btn1;
    Transform root;
    Text TitleText;
    Text contentText;
    Text contentText1;
    Text contentText2;
    string appl;
    int pageCount = 5;
    int nowPage = 1;

    private void Awake()
    {
        vedio_btn = transform.Find("root/LookVedio");
        pj_btn = transform.Find("root/pjBtn");
        root = transform.Find("root");

        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);

        close_btn1 = transform.Find("root/close");

        TitleText = transform.Find("root/biaoti").GetComponent<Text>();
        contentText = transform.Find("root/neirong1").GetComponent<Text>();
        contentText1 = transform.Find("root/neirong2").GetComponent<Text>();
        contentText2 = transform.Find("root/neirong3").GetComponent<Text>();


        // The two action buttons pass "ButtononClick" as the last argument, while close passes
        // "onClick", but all three still call the same onClick method.
        EventInterface.AddOnEvent(vedio_btn.gameObject, gameObject, "onClick", "ButtononClick");
        EventInterface.AddOnEvent(pj_btn.gameObject, gameObject, "onClick", "ButtononClick");
        EventInterface.AddOnEvent(close_btn1.gameObject, gameObject, "onClick", "onClick");

        TitleText.text = otherInfo.getInfo(1);
        contentText.text = otherInfo.getInfo(2);
        contentText1.text = otherInfo.getInfo(3);
        contentText2.text = otherInfo.getInfo(4);
        vedio_btn.Find("Text").GetComponent<Text>().text = otherInfo.getInfo(5);
        pj_btn.Find("Text").GetComponent<Text>().text = otherInfo.getInfo(6);

        // A missing key reads as 0, so on a first run both buttons stay enabled.
        if (PlayerPrefs.GetInt("lookVedio", 0) == 1)
        {
            vedio_btn.GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("hasPJ", 0) == 1)
        {
            pj_btn.GetComponent<Button>().interactable = false;
        }
    }

    public void onClick(GameObject go)
    {
        Transform com = go.transform;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

        if (com == vedio_btn)
        {
            // If no rewarded ad is ready, nothing is shown and no flag is set, but the panel still
            // closes below.
            if (UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo"))
            {
                UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
                UnityEngine.Advertisements.Advertisement.Show("rewardedVideo", options);
                // The flag is set as soon as Show is called, not when the ad ends.
                PlayerPrefs.SetInt("lookVedio", 1);
            }
        }
        else if (com == pj_btn)
        {
            GameManager.GetInstance().goToPJ();
            PlayerPrefs.SetInt("hasPJ", 1);
        }
        // This runs for every button, so any click closes the panel.
        root.DOScale(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() => { Destroy(gameObject); });
    }
    // Update is called once per frame
    void Update()
    {

    }
}
