// Stand-in for the Google Mobile Ads (AdMob) SDK (ad service: plain stand-in, no network, nothing
// drawn). Each step is logged; a load is answered on a later frame, and a shown interstitial is
// closed on a later frame, as after a user watched it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public class AdRequest
    {
        /// <summary>
        /// Every builder call here ignores its argument and the built request carries nothing,
        /// whereas in the AdMob SDK these calls add targeting to the request.
        /// </summary>
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("AdMob: banner " + adUnitId + " requested");
            Engine.Later(() => OnAdLoaded?.Invoke(this, EventArgs.Empty));
        }

        public void Show() { Debug.Log("AdMob: banner shown"); }
    }

    public class InterstitialAd
    {
        // A test may set this so that every load fails, to reach the game's fallback.
        public static bool failLoads;
        readonly string adUnitId;
        bool loaded, destroyed;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        static InterstitialAd() { Engine.resetting += () => failLoads = false; }

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("AdMob: interstitial " + adUnitId + " requested");
            bool fail = failLoads;
            Engine.Later(() =>
            {
                if (destroyed) return;
                if (fail) { OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" }); return; }
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded() { return loaded; }

        // Releases the ad: a load still pending is dropped.
        public void Destroy()
        {
            destroyed = true;
            loaded = false;
            Debug.Log("AdMob: interstitial destroyed");
        }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("AdMob: interstitial shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Engine.Later(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
        }
    }

    public class RewardBasedVideoAd
    {
        bool loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Debug.Log("AdMob: rewarded video " + adUnitId + " requested");
            Engine.Later(() => loaded = true);
        }

        public bool IsLoaded() { return loaded; }

        /// <summary>
        /// Show here raises no events and grants no reward, whereas the AdMob SDK's rewarded video
        /// reports opening, reward and closing through events.
        /// </summary>
        public void Show()
        {
            loaded = false;
            Debug.Log("AdMob: rewarded video shown");
        }
    }
}
