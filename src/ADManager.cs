using System;
using UnityEngine;

/// <summary>
/// Picks the ad provider for the platform and plays rewarded videos and interstitials through it.
/// </summary>
public class ADManager : MonoBehaviour
{
    ADBase ad;

    void Awake()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            ad = gameObject.AddComponent<YunbuAD>();
        }
        else
        {
            ad = gameObject.AddComponent<UnityAd>();
        }
    }

    /// <summary>
    /// cb runs once the provider reports the video finished.
    /// </summary>
    public void PlayRewardedVideo(Action cb)
    {
        ad.rewardCallback = cb;
        ad.PlayRewardedVideo();
    }

    public void showInter()
    {
        if (PlayerPrefs.GetInt("ads", 0) == 1)
        {
            return;
        }
        GameObject panel = PanelManager.GetInstance().LoadOther("Prefabs/public/NowShowADPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
        panel.GetComponent<NowShowADPanel>().showTip(ad.PlayNorVideo);
    }
}
