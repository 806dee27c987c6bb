/*
 * Bridges ADBase to an Android Java SDK object. Start looks up the SDK class and fetches its
 * "instance" object, and the other members forward to that object by method name. Every member
 * that uses sdk checks it for null first, either directly or through VideoIsReady.
 */
using UnityEngine;
using UnityEngine.UI;

public class YunbuAD : ADBase
{
    private AndroidJavaClass jc;
    private AndroidJavaObject sdk;

    private string sdkClase = "com.rentador.yunbuSDK.YunbuPay";

    public YunbuAD()
    {
    }

    public void Start()
    {
        base.Start();
        jc = new AndroidJavaClass(sdkClase);
        sdk = jc.CallStatic<AndroidJavaObject>("instance");
    }

    /// <summary>
    /// True when either a video or an interstitial is available.
    /// </summary>
    public override bool AdIsReady()
    {
        if (VideoIsReady())
        {
            return true;
        }

        if (sdk == null)
            return false;
        return sdk.Call<bool>("hasInterstitial");
    }

    public override bool VideoIsReady()
    {
        if (sdk == null)
            return false;
        return sdk.Call<bool>("hasVideo");
    }

    public override void PlayRewardedVideo()
    {
        if (VideoIsReady())
        {
            // Passes true here and false from PlayNorVideo; the same Java method serves both
            // paths.
            sdk.Call("PlayRewardedVideo", true);
        }
    }

    public override void PlayNorVideo()
    {

        // AdIsReady also counts a ready video, so the interstitial is asked for itself.
        if (sdk != null && sdk.Call<bool>("hasInterstitial"))
        {
            sdk.Call("showInterstitial");
        }
        else if (VideoIsReady())
        {
            sdk.Call("PlayRewardedVideo", false);
        }
    }

    /// <summary>
    /// Whatever string arrives, the result is reported as Finished.
    /// </summary>
    public void HandleShowResult(string result)
    {
        BaseShowResult(ADShowResult.Finished);
    }

    void OnDestroy()
    {
        if (sdk == null)
            return;
        sdk.Call("onDestroy");
    }
}
