/*
 * Shows ads from two networks: a banner from the Audience Network with a Google banner as
 * fallback, and a Google interstitial. Awake stores the instance in a static field and starts an
 * interstitial load, and each close or load failure starts a new one, so an ad is kept pending.
 * The callback given to ShowInterstitial is held in a shared field and run when that ad closes.
 */
using System;
using AudienceNetwork;
using AudienceNetwork.Utility;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdsControl : MonoBehaviour
{
    public static AdsControl Ins;
    private string adBanner = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
    private string adFull = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";

    private BannerView bannerView;
    private InterstitialAd interstitial;
    /// <summary>
    /// Lets only one interstitial load run at a time; it is cleared on load success or failure.
    /// </summary>
    private bool _isLoading;
    /// <summary>
    /// Set only when an interstitial is actually shown, so a call while nothing is loaded leaves
    /// the previous value.
    /// </summary>
    private Action _callBack;


    private AdView _adView;

    public void Awake()
    {
        Ins = this;
        _isLoading = false;
        RequestInterstitial();
    }

    public void ShowInterstitial(Action callBack = null)
    {
        // If no ad is loaded, nothing is shown and the callback is never run.
        if (interstitial.IsLoaded())
        {
            _callBack = callBack;
            interstitial.Show();
        }
    }

    public void ShowBanner()
    {
        ShowBannerFB();
    }

    #region GOOGLE

    public void RequestBanner()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }

        bannerView = new BannerView(adBanner, GoogleMobileAds.Api.AdSize.Banner, AdPosition.Bottom);
        // Each failure requests again at once, with no delay or retry limit.
        bannerView.OnAdFailedToLoad += (sender, args) => { RequestBanner(); };
        AdRequest request = new AdRequest.Builder().Build();
        this.bannerView.LoadAd(request);
    }

    private void RequestInterstitial()
    {
        if (_isLoading)
        {
            return;
        }

        _isLoading = true;
        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        interstitial = new InterstitialAd(adFull);
        interstitial.OnAdClosed += (sender, args) =>
        {
            // The next ad starts loading before the callback runs.
            RequestInterstitial();
            if (_callBack == null)
            {
                return;
            }

            _callBack.Invoke();
        };
        interstitial.OnAdLoaded += (sender, args) => { _isLoading = false; };
        interstitial.OnAdFailedToLoad += (sender, args) =>
        {
            // Must be cleared before the retry, or the guard in RequestInterstitial would return
            // at once.
            _isLoading = false;
            RequestInterstitial();
        };

        AdRequest request = new AdRequest.Builder().Build();
        this.interstitial.LoadAd(request);
    }

    /// <summary>
    /// Reports whether an interstitial is loaded, not whether one has been shown.
    /// </summary>
    public bool InterHasShow()
    {
        if (interstitial.IsLoaded())
        {
            return true;
        }

        return false;
    }

    #endregion

    #region FB

    public void ShowBannerFB()
    {
        try
        {
            if (_adView != null)
            {
                _adView.Dispose();
            }

            _adView = new AdView("YOUR_PLACEMENT_ID", AudienceNetwork.AdSize.BANNER_HEIGHT_50);
            _adView.Register(gameObject);

            _adView.adViewDidLoad += (() =>
            {
                // Subtracting the 50 of BANNER_HEIGHT_50 from the converted screen height puts the
                // banner at the bottom edge.
                var bannerY = AdUtility.convert(Screen.height) - 50;
                _adView.Show(bannerY);
                _adView.Show(bannerY);
            });

            _adView.adViewDidFailWithError += (error) =>
            {
                RequestBanner();
            };
            _adView.LoadAd();
        }
        catch (Exception)
        {
            RequestBanner();
        }
    }

    #endregion
}
