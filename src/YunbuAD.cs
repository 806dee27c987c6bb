using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Android provider that talks to a Java SDK object through JNI.
/// </summary>
public class YunbuAD : ADBase
{
    private AndroidJavaClass jc;
    private AndroidJavaObject currentActivity;

    private string sdkClase = "com.rentador.yunbuSDK.YunbuPay";

    public YunbuAD()
    {
    }

    public void Start()
    {
        base.Start();
        jc = new AndroidJavaClass(sdkClase);
        // The static "instance" method returns the SDK object; every later call checks it for
        // null.
        currentActivity = jc.CallStatic<AndroidJavaObject>("instance", new object[0]);
    }

    /// <summary>
    /// A ready rewarded video also counts as an ad being ready.
    /// </summary>
    public override bool AdIsReady()
    {
        if (VideoIsReady())
        {
            return true;
        }

        if (currentActivity == null)
            return false;
        return currentActivity.Call<bool>("hasInterstitial");
    }

    public override bool VideoIsReady()
    {
        if (currentActivity == null)
            return false;
        return currentActivity.Call<bool>("hasVideo");
    }

    public override void PlayRewardedVideo()
    {
        if (VideoIsReady())
        {
            currentActivity.Call("PlayRewardedVideo", new object[] { true });
        }
    }

    public override void PlayNorVideo()
    {

        // AdIsReady also counts a ready video, so the interstitial is asked for itself.
        if (currentActivity != null && currentActivity.Call<bool>("hasInterstitial"))
        {
            currentActivity.Call("showInterstitial");
        }
        else if (VideoIsReady())
        {
            // The false argument plays the video as a normal ad rather than a rewarded one.
            currentActivity.Call("PlayRewardedVideo", new object[] { false });
        }
    }

    /// <summary>
    /// Reports Finished for every result string the SDK sends back.
    /// </summary>
    public void HandleShowResult(string result)
    {
        BaseShowResult(ADShowResult.Finished);
    }

    void OnDestroy()
    {
        if (currentActivity == null)
            return;
        // Lets the Java side release its resources along with this object.
        currentActivity.Call("onDestroy");
    }
}
