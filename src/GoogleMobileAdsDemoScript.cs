/*
 * Wraps the Google Mobile Ads plugin. It initializes the SDK at Start and, when asked, builds a
 * bottom-screen banner or an interstitial. Each ad gets a fresh request and event handlers that
 * only print what happened. The interstitial field is null until RequestInterstitial runs;
 * TimeCounter calls it at Start and again whenever an ad was not ready to show.
 */
using UnityEngine;

// Example script showing how to invoke the Google Mobile Ads Unity plugin.
using GoogleMobileAds.Api;
using System;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public string Banner_ID= "YOUR_BANNER_AD_UNIT_ID";

	public string Interstitial_ID="YOUR_INTERSTITIAL_AD_UNIT_ID";

    public BannerView bannerView;
    public InterstitialAd interstitial;
    /// <summary>
    /// Write-only: this class never reads the message.
    /// </summary>
    static string outputMessage = string.Empty;
    float deltaTime = 0.0f;

    public static string OutputMessage
    {
        set { outputMessage = value; }
    }

    public void Start()
    {
        string appId = string.Empty;

        // Initialize the Google Mobile Ads SDK.
         MobileAds.Initialize(appId);

    }
    public void Update()
    {
        // Each frame moves the stored value 10% of the way toward the last frame time, giving a
        // smoothed frame time: 0.02 stored and 0.03 measured give 0.021.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }
    private AdRequest CreateAdRequest()
    {
        // Every banner and interstitial load uses a request built this way, with test devices, a
        // keyword and targeting details added.
        return new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();

        
    }

    public void RequestBanner()
    {
        if (bannerView != null)
        {

            // Destroying the previous banner first leaves only one on screen; the new view
            // replaces it.
            bannerView.Destroy();
        }

        // SmartBanner sizes the ad to the screen width.
        bannerView = new BannerView(Banner_ID, AdSize.SmartBanner, AdPosition.Bottom);

        // Register for ad events.
        bannerView.OnAdLoaded += HandleAdLoaded;
        // The handlers are attached before LoadAd, so the result of this load is reported.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        // Load a banner ad.
        bannerView.LoadAd(CreateAdRequest());
    }

    public void RequestInterstitial()
    {
        // Clean up interstitial before using it
        if (interstitial != null)
        {
            // Each call discards the previous interstitial, so an ad that loaded but was not shown
            // is lost.
            interstitial.Destroy();
        }

		interstitial = new InterstitialAd (Interstitial_ID);


        // Register for ad events.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        interstitial.LoadAd(CreateAdRequest());
    }

    #region Banner callback handlers

    /// <summary>
    /// Banner handlers only log; none of them changes game state.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Message carries the SDK's reason for the failed load.
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers

    /// <summary>
    /// Interstitial handlers also only log; TimeCounter checks IsLoaded itself rather than waiting
    /// for this event.
    /// </summary>
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // Closing an ad requests no new one here.
        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }

    #endregion
}
