// Stand-in for Google Mobile Ads: no network; every load answers 1 s later through Host.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api;

public enum AdSize
{
    Banner
}

public enum AdPosition
{
    Bottom
}

public class AdRequest
{
    public class Builder
    {
        public AdRequest Build()
        {
            return new AdRequest();
        }
    }
}

public class BannerView
{
    AdPosition position;
    public event EventHandler OnAdFailedToLoad;

    public BannerView(string adUnitId, AdSize size, AdPosition position)
    {
        this.position = position;
    }

    public void LoadAd(AdRequest request)
    {
        Host.Answer("Google banner", () => Host.Log("Google banner shown at " + position), () => OnAdFailedToLoad(this, null));
    }

    public void Destroy()
    {
    }
}

public class InterstitialAd
{
    bool loaded;
    public event EventHandler OnAdLoaded, OnAdFailedToLoad, OnAdClosed;

    public InterstitialAd(string adUnitId)
    {
    }

    public bool IsLoaded()
    {
        return loaded;
    }

    public void LoadAd(AdRequest request)
    {
        Host.Answer("interstitial", () =>
        {
            loaded = true;
            OnAdLoaded(this, null);
        }, () => OnAdFailedToLoad(this, null));
    }

    // The player closes it at once.
    public void Show()
    {
        loaded = false;
        Host.Log("interstitial shown");
        OnAdClosed(this, null);
    }

    public void Destroy()
    {
    }
}
