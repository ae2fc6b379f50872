// Stand-in for the AppLovin ad SDK (ad service: plain stand-in, no network, nothing drawn).
// Its events go by SendMessage("onAppLovinEventReceived", text) to the listener object, on a
// later frame than the call they answer.
using UnityEngine;

public static class AppLovin
{
    // A test may set this so that every load fails, to reach the game's fallbacks.
    public static bool failLoads;
    static string listener, sdkKey;
    static bool interstitialLoaded, rewardedLoaded;

    static AppLovin()
    {
        Engine.resetting += () => { failLoads = interstitialLoaded = rewardedLoaded = false; listener = sdkKey = null; };
    }

    static void Tell(string text, System.Action first = null)
    {
        Engine.Later(() =>
        {
            first?.Invoke();
            GameObject target = listener == null ? null : GameObject.Find(listener);
            if (target != null) target.SendMessage("onAppLovinEventReceived", text);
        });
    }

    public static void SetSdkKey(string key) { sdkKey = key; }
    public static void InitializeSdk() { Debug.Log("AppLovin: initialized with key " + sdkKey); }
    public static void SetUnityAdListener(string objectName) { listener = objectName; }

    public static void PreloadInterstitial()
    {
        Debug.Log("AppLovin: preloading interstitial");
        bool fail = failLoads;
        Tell(fail ? "LOADINTERFAILED" : "LOADEDINTER", () => interstitialLoaded = !fail);
    }

    public static bool HasPreloadedInterstitial() { return interstitialLoaded; }

    public static void ShowInterstitial()
    {
        if (!interstitialLoaded) return;
        interstitialLoaded = false;
        Debug.Log("AppLovin: interstitial shown");
        Tell("HIDDENINTER");
    }

    public static void LoadRewardedInterstitial()
    {
        Debug.Log("AppLovin: loading rewarded video");
        bool fail = failLoads;
        Tell(fail ? "LOADREWARDEDFAILED" : "LOADEDREWARDED", () => rewardedLoaded = !fail);
    }

    public static void ShowRewardedInterstitial()
    {
        if (!rewardedLoaded) return;
        rewardedLoaded = false;
        Debug.Log("AppLovin: rewarded video shown");
        Tell("REWARDAPPROVEDINFO|1|coins");
        Tell("HIDDENREWARDED");
    }
}
