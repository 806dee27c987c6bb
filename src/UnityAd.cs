/*
 * Adapts the Unity Ads service to the ADBase interface. Start initializes the SDK with a
 * per-platform game id and polls until it is ready. The ready checks query either the default
 * placement or the "rewardedVideo" placement. Only the rewarded play path reports its outcome back
 * through BaseShowResult.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAd : ADBase
{
    // Start is called before the first frame update


    void Start()
    {
        base.Start();
        StartCoroutine(initAD());
    }

    IEnumerator initAD()
    {
        if (Advertisement.isSupported)
        { // If the platform is supported by Unity Ads.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Advertisement.Initialize("YOUR_IOS_GAME_ID", false);
            }
            else
            {
                Advertisement.Initialize("YOUR_ANDROID_GAME_ID", false);
            }
            print(123123123123);
        }

        // Polls every 0.5 s; the coroutine ends only once initialization is done and an ad is
        // ready, and nothing else reads that state.
        while (!Advertisement.isInitialized || !Advertisement.IsReady())
        {
            yield return new WaitForSeconds(0.5f);
        }
    }

    public override bool AdRewardVideoReady()
    {
        return Advertisement.IsReady("rewardedVideo");
    }

    public override bool AdNorVideoReady()
    {
        return Advertisement.IsReady();
    }

    public override bool AdIsReady()
    {
        return Advertisement.IsReady();
    }

    public override void PlayRewardedVideo()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {

            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo",options);
        }
    }

    /// <summary>
    /// Shows the default placement without a result callback, so this path sends nothing to
    /// BaseShowResult.
    /// </summary>
    public override void PlayNorVideo()
    {

        if (Advertisement.IsReady())
        {

            Advertisement.Show();
        }
    }

    /// <summary>
    /// Maps each Unity ShowResult value one-to-one onto the matching ADShowResult.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                BaseShowResult(ADShowResult.Finished);
                break;
            case ShowResult.Skipped:
                BaseShowResult(ADShowResult.Skipped);
                break;
            case ShowResult.Failed:
                BaseShowResult(ADShowResult.Failed);
                break;
        }
    }


}
