// Stand-in for the Chartboost ad SDK (ad service: plain stand-in, no network, nothing drawn).
// Each step is logged; what answers a cache or a show comes on a later frame.
using System;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public enum CBImpressionError { NoAdFound }

    public static class Chartboost
    {
        // A test may set this so that every cache fails, to reach the game's fallbacks.
        public static bool failLoads;
        static bool interstitialCached, rewardedVideoCached;

        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didCacheInterstitial;
        public static event Action<CBLocation> didCloseInterstitial;

        static Chartboost()
        {
            Engine.resetting += () => failLoads = interstitialCached = rewardedVideoCached = false;
        }

        public static void cacheInterstitial(CBLocation location)
        {
            Debug.Log("Chartboost: caching interstitial at " + location);
            Engine.Later(() =>
            {
                if (failLoads) { didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound); return; }
                interstitialCached = true;
                didCacheInterstitial?.Invoke(location);
            });
        }

        /// <summary>
        /// The location is ignored here, so one cached interstitial serves every location, whereas
        /// the Chartboost SDK keeps a cache per location.
        /// </summary>
        public static bool hasInterstitial(CBLocation location) { return interstitialCached; }

        public static void showInterstitial(CBLocation location)
        {
            if (!interstitialCached) { Debug.Log("Chartboost: no interstitial cached"); return; }
            interstitialCached = false;
            Debug.Log("Chartboost: interstitial shown at " + location);
            Engine.Later(() => didCloseInterstitial?.Invoke(location));
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            Debug.Log("Chartboost: caching rewarded video at " + location);
            Engine.Later(() =>
            {
                if (failLoads) didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
                else rewardedVideoCached = true;
            });
        }

        public static void showRewardedVideo(CBLocation location)
        {
            bool cached = rewardedVideoCached;
            rewardedVideoCached = false;
            Debug.Log(cached ? "Chartboost: rewarded video shown at " + location : "Chartboost: no rewarded video cached");
            Engine.Later(() =>
            {
                if (cached) didCompleteRewardedVideo?.Invoke(location, 1);
                else didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
            });
        }
    }
}
