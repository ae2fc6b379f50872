using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Demo script to show you how to implement Google Mobile Ads Unity Plugin.
/// More information:
/// Google Mobile Ads: http://googleadsmobile.blogspot.in/2014/12/launching-google-mobile-ads-unity-plugin.html
/// Unity Ads: http://unity3d.com/unity/multiplatform/ads
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{

#if UNITY_ANDROID
    private static string outputMessage = string.Empty;

    BannerView bannerView;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;

    private float deltaTime = 0.0f;
    public static GoogleMobileAdsDemoScript instance = null;
    private static EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> adFailedToLoadHandler;

    public static string OutputMessage
    {
        set { outputMessage = value; }
    }
#endif
    public static void revardedvedio()
    {
#if UNITY_ANDROID
        instance.Requestvedio();
#endif
    }


    public static void GiveInterstitial()
    {
#if UNITY_ANDROID
        try
        {
            instance.RequestInterstitial();
        }
        catch
        {
        }
#endif


    }
    void Requestvedio()
    {
    }
    // Use this for initialization
    void Start()
    {
#if UNITY_ANDROID
        instance = this;
        RequestInterstitial();
        RequestBanner();
#endif
    }

    // Update is called once per frame
    void Update()
    {


    }

#if UNITY_ANDROID
    public void RequestBanner()
    {
        string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
        // Create a smart banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        // Called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        // Load the banner with the request.
        bannerView.LoadAd(createAdRequest());
    }


    private void RequestInterstitial(bool auto = false)
    {
        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";


        // Create an interstitial, releasing the one it replaces.
        if (interstitial != null) interstitial.Destroy();
        InterstitialAd ad = interstitial = new InterstitialAd(adUnitId);
        // Register for ad events.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdLoaded += ((sender, e) =>
        {
            if (auto)
            {
                ad.Show();
            }
        });
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdFailedToLoad += ((sender, e) =>{
            ApplovinChartboostScript._instance.ShowAdsForPrimaryKey("admob_failure");
        });
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        // Load an interstitial ad.
        interstitial.LoadAd(createAdRequest());
    }
#endif

    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .AddTestDevice("SIMULATOR")
                .AddTestDevice("YOUR_TEST_DEVICE_ID")         // My test device.
                   .AddKeyword("game")
                   .SetGender(Gender.Male)
                   .SetBirthday(new DateTime(1985, 1, 1))
                   .TagForChildDirectedTreatment(false)
                   .AddExtra("color_bg", "9B30FF")
                   .Build();
    }

    private void RequestRewardBasedVideo()
    {
#if UNITY_ANDROID
        string adUnitId = "INSERT_ANDROID_REWARD_BASED_VIDEO_AD_UNIT_ID_HERE";
        rewardBasedVideo.LoadAd(createAdRequest(), adUnitId);
#elif UNITY_IPHONE
        string adUnitId = "INSERT_IOS_REWARD_BASED_VIDEO_AD_UNIT_ID_HERE";
#else
        string adUnitId = "unexpected_platform";
#endif
    }

    public void ShowInterstitial()
    {
#if UNITY_ANDROID
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            RequestInterstitial(true);
            print("Interstitial is not ready yet.");
        }
#endif
    }

  
    private void ShowRewardBasedVideo()
    {
#if UNITY_ANDROID
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            print("Reward based video ad is not ready yet.");
        }
#endif
    }


#if UNITY_ANDROID
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        bannerView.Show();
        MonoBehaviour.print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        bannerView.Show();
        MonoBehaviour.print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");


    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);


    }
    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        ApplovinChartboostScript._instance.showingAd = false;
        Debug.Log("Norrobex - Showing Ad: " + ApplovinChartboostScript._instance.showingAd);
    
        RequestInterstitial();
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    #endregion
#endif
}
