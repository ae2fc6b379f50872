/*
 * Checks the game's ad layer through its visible effects: the server that downloads the ad
 * configuration, interstitials shown per placement, hand-over between networks, rewarded videos,
 * the AdMob banner, more games and the rotating icon that opens a store link. Most tests start the
 * game with Launch and then move through scenes with Load, frames with Engine.Step and focus
 * changes with Engine.Focus. They then count the lines the ad networks write to the log with Count
 * and Logged. Static failLoads switches on the network classes make loads fail. Tests that build
 * their own server point it at a missing folder under Scenes.AdServer to get a failed read.
 */
using System;
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
    /// <summary>
    /// Read on every use, so it gives whatever manager _instance holds at that moment rather than
    /// one cached earlier.
    /// </summary>
    static ApplovinChartboostScript Ads { get { return ApplovinChartboostScript._instance; } }

    [Fact]
    public void J19_ServerReadsTheConfigurationAndRaisesItsEvents()
    {
        // The handlers sit in locals so that finally can remove the very same delegates; the
        // events are static and would otherwise keep counting in later tests.
        int received = 0, failed = 0;
        Server.DataRecived onData = () => received++;
        Server.DataReciveFailed onFailure = () => failed++;
        Server.OnDataRecived += onData;
        Server.OnDataFailedToRecive += onFailure;
        try
        {
            Server server = new GameObject("Server").AddComponent<Server>();
            server.ServerURL = Scenes.AdServer;
            // The configuration is absent right after AddComponent and present only after the two
            // frames of Engine.Step(2).
            Assert.False(server.HasServerData);
            Engine.Step(2);
            Assert.True(server.HasServerData);
            Assert.Equal("2", server.GetValueForKey("frequency_gameover").ToString());
            Assert.Equal("True", server.GetValueForKeyForPlacements("gameover", "ChartBoost").ToString());
            Assert.Equal("com.highheels.shoedesignmakeover", server.AppID);
            Assert.Equal((1, 0), (received, failed));

            Engine.Reset();
            server = new GameObject("Server").AddComponent<Server>();
            // A URL under a missing folder makes the read fail: the failure event fires once,
            // received stays at 1, no server object is kept and a WWW error is logged.
            server.ServerURL = Scenes.AdServer + "missing/";
            Engine.Step(2);
            Assert.False(server.HasServerData);
            Assert.Null(server.ServerObject);
            Assert.Equal((1, 1), (received, failed));
            Assert.True(Logged("WWW Error:"));
        }
        finally
        {
            Server.OnDataRecived -= onData;
            Server.OnDataFailedToRecive -= onFailure;
        }
    }

    [Fact]
    public void J20_CountersShowAnAdEveryNthTimeThroughThePlacementsFirstNetwork()
    {
        Launch();
        Assert.Equal(0, Count("interstitial shown"));
        // Scene 1 shows an AdMob interstitial in the next frame, and showingAd clears again one
        // frame after that.
        Load(1);
        Engine.Step();
        Assert.Equal(1, Count("AdMob: interstitial shown"));
        Assert.True(Ads.showingAd);
        Engine.Step();
        Assert.False(Ads.showingAd);

        // Scene 5 has to be entered twice before its Chartboost ad appears, and then only once.
        Load(5);
        Load(5);
        Engine.Step();
        Assert.Equal(1, Count("Chartboost: interstitial shown"));
        Engine.Step();
        Assert.False(Ads.showingAd);

        // The first return to focus shows nothing and the second shows AppLovin, with the loss of
        // focus in between.
        Engine.Focus(true);
        Engine.Focus(false);
        Assert.Equal(0, Count("AppLovin: interstitial shown"));
        Engine.Focus(true);
        Assert.Equal(1, Count("AppLovin: interstitial shown"));
        Engine.Step();
        Assert.False(Ads.showingAd);

        // After RemoveAllAds the six further triggers add no ad: the total stays at the three
        // shown above, one from each network.
        GameManager.instance.RemoveAllAds();
        for (int i = 0; i < 2; i++) { Load(1); Load(5); Engine.Focus(true); }
        Engine.Step();
        Assert.Equal(3, Count("interstitial shown"));
    }

    [Fact]
    public void WithoutServerDataOrACounterNoAdIsShown()
    {
        Scenes.Splash();
        Server.instance.ServerURL = Scenes.AdServer + "missing/";
        // 2.1 s lets the splash reach scene 1; without server data none of the triggers below may
        // reach a network's method, so no "Called Method Name" line appears.
        Engine.Run(2.1f);
        Assert.Equal(1, ActiveScene);
        Load(5);
        Engine.Step();
        Engine.Focus(true);
        Ads.PauseAdsScreen();
        Ads.MapScreenCounter();
        Ads.HeadQuaterEnter();
        Assert.False(Logged("Called Method Name"));
    }

    [Fact]
    public void FailedNetworksHandTheAdToTheirFailurePlacements()
    {
        // Chartboost and AppLovin fail from the start and AdMob only after Launch, so the
        // interstitial passes AdMob, AppLovin and ChartBoost and ends at StartApp, which shows the
        // single ad; Substring(20) cuts the 20 characters of "Called Method Name: ".
        Chartboost.failLoads = true;
        AppLovin.failLoads = true;
        Launch();
        InterstitialAd.failLoads = true;
        Load(1);
        Engine.Step(3);
        Assert.Equal(new[] { "AdMobFullScreen", "AppLovinFullScreen", "ChartBoostFullScreen", "StartAppFullScreen" },
            Debug.messages.Where(m => m.StartsWith("Called Method Name: ")).Select(m => m.Substring(20)));
        Assert.Equal(1, Count("interstitial shown"));
    }

    [Fact]
    public void J21_ARewardedVideoCallsItsActionOnceAndFallsBackToAppLovin()
    {
        Launch();
        int rewards = 0;
        Ads.ShowCBRewardedVideos(() => rewards++);
        Engine.Step(3);
        Assert.Equal(1, rewards);
        Assert.True(Logged("Chartboost: rewarded video shown"));

        // With Chartboost loads failing and its rewarded video cached again, the second request is
        // rewarded through AppLovin; the action runs once, so rewards goes from 1 to 2.
        Chartboost.failLoads = true;
        Chartboost.cacheRewardedVideo(CBLocation.Default);
        Ads.ShowCBRewardedVideos(() => rewards++);
        Engine.Step(4);
        Assert.Equal(2, rewards);
        Assert.True(Logged("Applovin Result; REWARDAPPROVEDINFO|1|coins"));
        Assert.True(Logged("AppLovin: loading rewarded video"));
    }

    [Fact]
    public void TheFirstRewardedVideoFailureAtLaunchIsIgnored()
    {
        // Chartboost fails from launch, yet neither the failure log nor an AppLovin load follows.
        Chartboost.failLoads = true;
        Launch();
        Assert.False(Logged("CB Failed Logs"));
        Assert.False(Logged("AppLovin: loading rewarded video"));
    }

    [Fact]
    public void J22_AdMobShowsItsBannerAndInterstitialsOnLoadAndFromAnywhere()
    {
        Launch();
        Assert.True(Logged("AdMob: banner YOUR_ADMOB_BANNER_AD_UNIT_ID requested"));
        Assert.True(Logged("AdMob: banner shown"));
        GoogleMobileAdsDemoScript admob = Ads.googleScripts;
        admob.ShowInterstitial();
        Assert.Equal(1, Count("AdMob: interstitial shown"));
        // The count so far serves as a base, so the checks below count only the requests that
        // follow each show.
        int requests = Count("AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID requested");
        Engine.Step();
        Assert.Equal(requests + 1, Count("AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID requested"));
        // A second call in the same frame finds no ad ready; the next step shows it and requests
        // another, and the static GiveInterstitial adds one request more.
        admob.ShowInterstitial();
        Assert.True(Logged("Interstitial is not ready yet."));
        Engine.Step();
        Assert.Equal(2, Count("AdMob: interstitial shown"));
        Assert.Equal(requests + 2, Count("AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID requested"));
        GoogleMobileAdsDemoScript.GiveInterstitial();
        Assert.Equal(requests + 3, Count("AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID requested"));
    }

    [Fact]
    public void J23_MoreGamesNeedsServerData()
    {
        Launch();
        Ads.ShowMoreGames();
        Assert.True(Logged("Chartboost: interstitial shown"));
        Assert.True(Ads.showingAd);
        Engine.Step(3);
        // After three frames showMoreApps shows a second Chartboost interstitial.
        Ads.showMoreApps();
        Assert.Equal(2, Count("Chartboost: interstitial shown"));

        // A manager built beside a failing server logs that it has nothing cached and calls no
        // network.
        Engine.Reset();
        new GameObject("Server").AddComponent<Server>().ServerURL = Scenes.AdServer + "missing/";
        ApplovinChartboostScript ads = new GameObject("AdsManager").AddComponent<ApplovinChartboostScript>();
        Engine.Step(2);
        ads.ShowMoreGames();
        Assert.True(Logged("Server has no cached data"));
        Assert.False(Logged("Called Method Name"));
    }

    /// <summary>
    /// Builds an inactive icon object and a manager with a collider for Engine.Click, plus six
    /// entries with their own sprites; the test sets no links or flags on them.
    /// </summary>
    static RotatingIconsManager Icons()
    {
        GameObject iconObject = new GameObject("RotatingIcon");
        iconObject.SetActive(false);
        RotatingIconsManager icons = new GameObject("RotatingIcons").AddComponent<RotatingIconsManager>();
        icons.gameObject.AddComponent<BoxCollider>();
        icons.rotatingIcon = iconObject.AddComponent<SpriteRenderer>();
        for (int i = 0; i < 6; i++) icons.iconList.Add(new RotatingIconsManager.IconLinks { icon = new Sprite() });
        return icons;
    }

    [Fact]
    public void J24_TheRotatingIconShowsAnEnabledIconAndOpensItsLink()
    {
        Launch();
        RotatingIconsManager icons = Icons();
        Engine.Step();
        Assert.True(icons.rotatingIcon.gameObject.activeSelf);
        // Over ten clicks the shown entry is always 0 or 2, and the link opened ends in its index
        // plus one, so entry 2 opens ...game3.
        for (int i = 0; i < 10; i++)
        {
            int shown = icons.iconList.FindIndex(e => e.icon == icons.rotatingIcon.sprite);
            Assert.Contains(shown, new[] { 0, 2 });
            Engine.Click(icons.gameObject);
            Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game" + (shown + 1), Application.openedURL);
        }
    }

    [Fact]
    public void WithoutServerDataTheRotatingIconStaysHidden()
    {
        // No Launch here: only a server whose read fails, and two frames later the icon object is
        // still inactive.
        new GameObject("Server").AddComponent<Server>().ServerURL = Scenes.AdServer + "missing/";
        RotatingIconsManager icons = Icons();
        Engine.Step(2);
        Assert.False(icons.rotatingIcon.gameObject.activeSelf);
    }
}
