/*
 * Declares client interfaces for native ad calls. The first is an ad loader that takes a request
 * and exposes events for a failed load or a loaded custom template ad. The second is a custom
 * native template ad that hands out its assets by key and accepts click and impression reports.
 * The third is a mobile ads client that initializes with an app id and sets the app's volume or
 * mute state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ChartboostSDK;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    using GoogleMobileAds.Api;

    #region Equivalent of native Android & iOS interface
    /// <summary>
    /// LoadAd returns nothing, so callers listen on the two events declared here.
    /// </summary>
    public interface IAdLoaderClient {
        // The equivalent of Android interface. com.google.android.gms.ads.
        // AdLoader.AdLoaderListener#onAdFailedToLoad (com.google.android.gms.ads.AdRequest.ErrorCode)
        // https://developers.google.com/android/reference/com/google/android/gms/ads/AdLoader
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // The equivalent of Android interface. com.google.android.gms.ads.
        // AdLoader.AdLoaderBuilder#forCustomTemplateAd (java.lang.String, com.google.android.
        // gms.ads.formats.NativeCustomTemplateAd.OnCustomTemplateAdLoadedListener, java.lang.String)
        // https://developers.google.com/android/reference/com/google/android/gms/ads/
        // AdLoader.AdLoaderBuilder.html#forCustomTemplateAd%28java.lang.String,com.google.android.gms.ads.formats.
        // NativeCustomTemplateAd.OnCustomTemplateAdLoadedListener,
        // java.lang.String%29
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }

    /// <summary>
    /// Assets are looked up by string key, with images returned as byte arrays and text returned as
    /// strings.
    /// </summary>
    public interface ICustomNativeTemplateClient {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }

    public interface IMobileAdsClient {
        void Initialize(string appId);

        /// <summary>
        /// Volume is passed as a float, and muting is set separately through SetApplicationMuted.
        /// </summary>
        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);
    }
    #endregion
}
