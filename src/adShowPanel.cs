/*
 * Runs a reward panel that shows the gold count and the number of views left, and routes its four
 * buttons through Click. Start loads the saved view counter, sets instance and registers a gold
 * listener. OnDestroy removes the listener and clears the isUiShow flag. Closing the panel always
 * means destroying its GameObject. Every second completed rewarded video played through ADManager
 * grants one tip. The localized string methods are plain lookups by device language.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class adShowPanel : MonoBehaviour
{
    public static adShowPanel instance = null;
    public Text myGold;
    public Text timesText;
    public Transform lookVedioBtn;
    public Transform pjBtn;
    public Transform storeBtn;
    public Transform close;

    private bool timeOver3 = false;
    private bool btn2Click = false;
    /// <summary>
    /// Completed views toward the next reward. It is loaded from and saved to the PlayerPrefs key
    /// "cur_lookTimes"; on the ADManager path it is saved only as 0 or 1.
    /// </summary>
    private int cur_lookTimes = 0;

    // Start is called before the first frame update
    void Start()
    {
        // Raised here and lowered in OnDestroy, so the flag stays true for as long as the panel
        // exists.
        PanelManager.isUiShow = true;

        cur_lookTimes = PlayerPrefs.GetInt("cur_lookTimes", 0);
        instance = this;

        NewEventInterface.AddOnEvent(lookVedioBtn, Click);
        NewEventInterface.AddOnEvent(pjBtn, Click);
        NewEventInterface.AddOnEvent(storeBtn, Click);
        NewEventInterface.AddOnEvent(close, Click);
        // Paired with DeleEvent_gold in OnDestroy so the listener does not outlive the panel.
        GameManager.GetInstance().AddEvent_gold(upDataGoldShow);
        upDataGoldShow();
        // Shows the views remaining before the next reward; for example, with a saved
        // cur_lookTimes of 1 the middle number is 2 - 1 = 1.
        timesText.text = otherInfo.getInfo(337)+ (2- cur_lookTimes) + otherInfo.getInfo(338);
    }

    public void upDataGoldShow()
    {
        myGold.text = "" + GameManager.GetInstance().getGoldCount();
    }

    void OnDestroy()
    {
        PanelManager.isUiShow = false;

        GameManager.GetInstance().DeleEvent_gold(upDataGoldShow);
    }

    void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == lookVedioBtn)
        {
            // Everything inside the callback runs only when ADManager invokes it, so the panel
            // closes there and not when the button is pressed.
            GetInstance<ADManager>.Instance().PlayRewardedVideo(() => {


                cur_lookTimes ++;
 
                // Every second completed view grants one tip and resets the counter. For example,
                // 0 -> 1 is saved and the panel closes; the next view goes 1 -> 2, grants the tip
                // and saves 0.
                if (cur_lookTimes == 2)
                {
                    GameManager.GetInstance().ChangeTipsCount(1);
                    // getRewardCount counts total grants across sessions; the 1st, 3rd and 6th
                    // grants each trigger a different showCJ call.
                    int rewardCount = PlayerPrefs.GetInt("getRewardCount", 0);
                    rewardCount++;
                    PlayerPrefs.SetInt("getRewardCount", rewardCount);
                    if (rewardCount == 1)
                    {
                        GameManager.GetInstance().showCJ("天降提示");
                    }
                    else if (rewardCount == 3)
                    {
                        GameManager.GetInstance().showCJ("神仙救我");
                    }
                    else if (rewardCount == 6)
                    {
                        GameManager.GetInstance().showCJ("视频达人");
                    }
                    GameManager.GetInstance().showMessage(otherInfo.getInfo(26), otherInfo.getInfo(336), null);
                    cur_lookTimes = 0;
                }
                // Saved on every completion so that a half-finished pair survives the panel being
                // destroyed.
                PlayerPrefs.SetInt("cur_lookTimes", cur_lookTimes);
                closePanel();
            });
        }

        else if (tr == pjBtn)
        {
            // Unlike the other buttons, this one leaves the panel open.
            GameManager.GetInstance().goPJPanel();
        }

        else if (tr == storeBtn)
        {
            GameManager.GetInstance().showStore();
            closePanel();
        }
        else if (tr == close)
        {
            closePanel();
        }
    }

    void addGoldByLook(int numb)
    {
        GameManager.GetInstance().setGoldCount(numb);
    }

    /// <summary>
    /// Destroying the GameObject triggers OnDestroy, which clears isUiShow and removes the gold
    /// listener.
    /// </summary>
    void closePanel()
    {
        Object.Destroy(gameObject);
    }


    /// <summary>
    /// Talks to Unity Ads directly instead of going through ADManager. Its result handler applies
    /// the pair-of-views rule with setTipCount and does not save cur_lookTimes to PlayerPrefs.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {

            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

                GameManager.GetInstance().lookVedioAD();

                cur_lookTimes++;

                // Skipped and Failed results leave the counter and the panel untouched.
                if (cur_lookTimes == 2)
                {
                    GameManager.GetInstance().setTipCount(1);
                    cur_lookTimes = 0;

                }
                closePanel();
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Picks a localized "ad not ready" message from the device language, falling back to English
    /// for any language not listed; Chinese and ChineseSimplified share one string.
    /// </summary>
    public string ADNotReady()
    {
        if (Application.systemLanguage == SystemLanguage.Chinese ||
            Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            return "广告尚未准备好，请稍等片刻，然后再试一次";

        }
        else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            return "廣告尚未準備好，請稍等片刻，然後再試一次";
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
            return "Werbung ist nicht fertig, bitte versuche es erneut";
        }
        else if (Application.systemLanguage == SystemLanguage.Korean)
        {
            return "광고 준비가되지 않았습니다. 다시 시도하십시오.";
        }
        else if (Application.systemLanguage == SystemLanguage.French)
        {
            return "La publicité n'est pas prête, réessayez";
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            return "広告が準備されていません。もう一度お試しください";
        }
        else
        {
            return "Advertisement is not ready,please wait for a while and then try again.";
        }
    }
    /// <summary>
    /// Uses the same language switch for the message saying the video views are used up.
    /// </summary>
    public string TimesOut()
    {
        if (Application.systemLanguage == SystemLanguage.Chinese ||
            Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            return "观看视频广告的次数已经用完了。";
        }
        else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            return "觀看視頻廣告的次數已經用完了。";
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
            return "Die Anzahl der Beobachtungsvideos AD wurde ausgelaufen.";
        }
        else if (Application.systemLanguage == SystemLanguage.Korean)
        {
            return "동영상 시청 횟수가 다되었습니다.";
        }
        else if (Application.systemLanguage == SystemLanguage.French)
        {
            return "Le nombre de fois de regarder la vidéo AD a été épuisé.";
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            return "ビデオADの視聴回数がなくなった。";
        }
        else
        {
            return "The number of times of watching video AD has been run out.";
        }
    }
    /// <summary>
    /// VideoText1 and VideoText2 cover only Chinese, Japanese and an English fallback.
    /// </summary>
    public string VideoText1()
    {
        if (Application.systemLanguage == SystemLanguage.Chinese ||
            Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            return "观看视频";
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            return "ビデオを見る";
        }
        else
        {
            return "Watch Video";
        }

    }
    public string VideoText2()
    {
        if (Application.systemLanguage == SystemLanguage.Chinese ||
            Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            return "观看视频并下载";
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            return "ビデオを見てダウンロードして";
        }
        else
        {
            return "Watch the video and download";
        }

    }
}
