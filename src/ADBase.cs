using System;
using UnityEngine;

/// <summary>
/// Base of the ad providers (UnityAd, YunbuAD). ADManager keeps the reward callback here; the
/// provider reports how the video ended through BaseShowResult.
/// </summary>
public abstract class ADBase : MonoBehaviour
{
    public Action rewardCallback;

    public virtual void Start()
    {
    }

    public virtual bool AdRewardVideoReady()
    {
        return VideoIsReady();
    }

    public virtual bool AdNorVideoReady()
    {
        return AdIsReady();
    }

    public abstract bool AdIsReady();

    public virtual bool VideoIsReady()
    {
        return false;
    }

    public abstract void PlayRewardedVideo();

    public abstract void PlayNorVideo();

    /// <summary>
    /// Only a finished video rewards; the pending callback is dropped on every result.
    /// </summary>
    public void BaseShowResult(ADShowResult result)
    {
        Action cb = rewardCallback;
        rewardCallback = null;
        if (result == ADShowResult.Finished && cb != null)
        {
            cb();
        }
    }
}
