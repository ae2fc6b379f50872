/*
 * Decides when to show full-screen interstitial ads and sends each request to one of several ad
 * networks. Start waits for server data, caches Chartboost ads, reads the ad frequencies and
 * starts AppLovin. Screen events bump static counters, and when a count reaches a multiple of its
 * frequency they call ShowAdsForPrimaryKey with a placement name. That method picks the first
 * network the server enables for the placement and runs its "<Network>FullScreen" method by
 * reflection, which sets showingAd until an SDK close callback clears it. A network with no ad
 * ready retries through a "<network>_failure" placement.
 */
using UnityEngine;
using System.Collections;
using System;
using ChartboostSDK;

public class ApplovinChartboostScript : MonoBehaviour {
    /// <summary>
    /// Set by the first Awake; other scripts reach this component through it.
    /// </summary>
    public static ApplovinChartboostScript _instance = null;
    public GoogleMobileAdsDemoScript googleScripts;
    /// <summary>
    /// Ad frequencies read from server data; an event shows an ad every N-th time it occurs.
    /// </summary>
    int gameOverCounter;
    int launchCounter;
    int mapScreenCounter;
    int pauseScreenCounter;
    int headquaterCounter;

    /// <summary>
    /// Starts at 1 so every return to the foreground counts until Start overwrites it.
    /// </summary>
    int foregroundCounter = 1;
    /// <summary>
    /// Event counts are static, so they survive this component being destroyed and recreated.
    /// </summary>
    static int foregroundValue;
    static int gameOverValue;
    static int launchValue;
    static int mapScreenValue;
    static int pauseScreenValue;
    static int headquaterValue;

    [HideInInspector]
    public bool firstLaunch;

    [HideInInspector]public bool showingAd=false;
    bool cbInteProgress;
    /// <summary>
    /// Order is priority: ShowAdsForPrimaryKey takes the first enabled name, and each name plus
    /// "FullScreen" must match a private instance method below.
    /// </summary>
    string[] adsNetworkIDs = { "AdMob", "AppLovin", "ChartBoost", "StartApp" };
	void Awake () {

        

            if (_instance == null)
            {
                _instance = this;
                DontDestroyOnLoad(this);
            }
            else
            {
                // Destroy(this) removes only this duplicate component, not its GameObject.
                Destroy(this);
            }
            firstLaunch = true;
        
        showingAd = false; //off
    }

    bool isFirstCache=true;

    System.Collections.IEnumerator Start()
    {

        // Every key read below comes from server data, so wait one frame at a time until it
        // arrives.
        while (!Server.instance.HasServerData)
        {
            yield return null;
        }


        
        
        Chartboost.cacheInterstitial(CBLocation.Default);
        Chartboost.cacheRewardedVideo(CBLocation.Default);

        Debug.Log("jallania - load chartboost ads: ");


        // TryParse writes 0 when the value does not parse; a zero counter turns off the game-over
        // and main-menu checks, which require counter > 0.
        Int32.TryParse(Server.instance.GetValueForKey("frequency_return_to_foreground", "parameters").ToString(), out foregroundCounter);

        Debug.Log("Norrobex - foregroundCounter: " + foregroundCounter);
    
        Int32.TryParse(Server.instance.GetValueForKey("frequency_gameover", "parameters").ToString(), out gameOverCounter);
        Debug.Log("Norrobex - gameOverCounter: " + gameOverCounter);


        Int32.TryParse(Server.instance.GetValueForKey("frequency_mainmenu", "parameters").ToString(), out launchCounter);

        Debug.Log("Norrobex - launchCounter: " + launchCounter);

        Debug.Log("Norrobex - pauseScreenCounter: " + pauseScreenCounter);

        // The SDK key must be set before InitializeSdk; the listener is named by this GameObject's
        // name, and its events arrive in onAppLovinEventReceived.
        AppLovin.SetSdkKey(Convert.ToString(Server.instance.GetValueForKey("applovin_id", "parameters")));

        AppLovin.InitializeSdk();
        AppLovin.SetUnityAdListener(this.gameObject.name);
        AppLovin.PreloadInterstitial();


    }


    void OnLevelWasLoaded(int i)
    {
 
        
    }


    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable stops the static SDK events from calling
        // a disabled component.
        Chartboost.didFailToLoadInterstitial += ChartboostSDK_Chartboost_didFailToLoadInterstitial;
        Chartboost.didFailToLoadRewardedVideo += Chartboost_didFailToLoadRewardedVideo;
        Chartboost.didCompleteRewardedVideo += Chartboost_didCompleteRewardedVideo;
        Chartboost.didCacheInterstitial += Chartboost_didCacheInterstitial;
        Chartboost.didCloseInterstitial += Chartboost_didCloseInterstitial;


    }

    void Chartboost_didCloseInterstitial(CBLocation obj)
    {
        showingAd = false;
        
        Debug.Log("Norrobex - Showing Ad: " + showingAd);
        
        // Caching again after a close lets the next ShowChartboostAd find an ad ready.
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    void Chartboost_didCacheInterstitial(CBLocation obj)
    {
        Debug.Log("Norrobex - Chartboost Interstitial is cached");
    }

    void ChartboostSDK_Chartboost_didFailToLoadInterstitial(CBLocation arg1, CBImpressionError arg2)
    {
        Debug.Log("Norrobex - Chartboost Interstitial is Failed");
    }


    void OnDisable()
    {
        Chartboost.didFailToLoadInterstitial -= ChartboostSDK_Chartboost_didFailToLoadInterstitial;
        Chartboost.didFailToLoadRewardedVideo -= Chartboost_didFailToLoadRewardedVideo;
        Chartboost.didCompleteRewardedVideo -= Chartboost_didCompleteRewardedVideo;
        Chartboost.didCacheInterstitial -= Chartboost_didCacheInterstitial;
        Chartboost.didCloseInterstitial -= Chartboost_didCloseInterstitial;
    }

    public void ShowApplovinInterstital()
    {

        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
        else
        {
            // Starts a preload for next time, then lets the "applovin_failure" placement pick
            // another network.
            AppLovin.PreloadInterstitial();

            _instance.ShowAdsForPrimaryKey("applovin_failure");
        }

    }



    /// <summary>
    /// AppLovin events arrive as strings and are matched by substring.
    /// </summary>
    void onAppLovinEventReceived(string ev)
    {
        Debug.Log("Applovin Result; " + ev);
        if (ev.Contains("LOADINTERFAILED"))
        {
            Debug.LogError("Custom Log: Applovin Interstital Load Failed");
        }
        else if (ev.Contains("HIDDENINTER"))
        {
            showingAd = false; // turn off

            Debug.Log("Norrobex - Showing Ad: " + showingAd);
        }

        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            char splitChar = '|';
            string[] things = ev.Split(splitChar);
            // The event is pipe-separated, so "REWARDAPPROVEDINFO|10|coins" yields 10 here and
            // "coins" as key.
            double amount = double.Parse(things[1]);

            string key = things[2];

            RewardPlayer((int)amount);
        }
        else
        {
            if (ev.Contains("LOADEDREWARDED"))
            {
            }
            else if (ev.Contains("LOADREWARDEDFAILED"))
            {
                VideoAdFailedToLoad();
            }
            else if (ev.Contains("HIDDENREWARDED"))
            {
                AppLovin.LoadRewardedInterstitial();

            }
        }

    }


    public void ShowChartboostAd()
    {
        if(Chartboost.hasInterstitial(CBLocation.Default))
        {
        Chartboost.showInterstitial(CBLocation.Default);
        }else {
            // Falls back through placement flags first, then caches so a later call can show
            // Chartboost.
            _instance.ShowAdsForPrimaryKey("chartboost_failure");


            Chartboost.cacheInterstitial(CBLocation.Default);
        }
    }

    string locationmakter()
    {
        return UnityEngine.Random.Range(0, 9999).ToString();
    }

    #region Events

    public void OnApplicationFocus(bool focus)
    {
        
        if (GameManager.instance.isAdsRemoved())
        {
            return;
        }

        // Only focus gains are counted; losing focus returns at once.
        if (focus)
            foregroundValue++;
        else
        {
            return;
        }

        // With a frequency of 3, ads show on the 3rd, 6th, 9th return to the app.
        if (Server.instance.HasServerData && foregroundValue%foregroundCounter == 0)
        {
            Debug.Log("Norrobex foregroundad ad");
            _instance.ShowAdsForPrimaryKey("return_to_foreground");
        }


            // Cleared only once a focus gain has been processed with ads still enabled.
            firstLaunch = false;
    }

    #endregion

    public void GameOverCaller()
    {
        if (GameManager.instance.isAdsRemoved())
        {
            return;
        }

        Debug.Log("Caller Script: GameOverCaller");
        gameOverValue++;
        Debug.Log("Norrobex gameOverValue: " + gameOverValue);
        // With gameOverCounter 2, counts 1, 2, 3, 4 show ads on 2 and 4.
        if (gameOverCounter > 0 && gameOverValue % gameOverCounter == 0)
        {
               _instance.ShowAdsForPrimaryKey("gameover");
        }
    }

    public void GameLauchCounter()
    {
        if (GameManager.instance.isAdsRemoved())
        {
            return;
        }


        launchValue++;
        Debug.Log("Norrobex launchValue: " + launchValue);
        if (launchCounter > 0 && launchValue % launchCounter == 0)
        {
            Debug.Log("Norrobex mainmenu ad");
            _instance.ShowAdsForPrimaryKey("mainmenu");
        }
    }

    public void PauseAdsScreen()
    {
        pauseScreenValue++;
        if (pauseScreenCounter > 0 && pauseScreenValue % pauseScreenCounter == 0)
        {

            _instance.ShowAdsForPrimaryKey("ENTER_PAUSE");
        }
    }

    public void MapScreenCounter()
    {
        Debug.LogError("Caller Script: MapScreen");
        mapScreenValue++;
        if (mapScreenCounter > 0 && mapScreenValue % mapScreenCounter == 0)
        {
            

            _instance.ShowAdsForPrimaryKey("ENTER_MAPSCREEN");
        }
    }

    public void HeadQuaterEnter()
    {
        Debug.LogError("Caller Script: Headquaters");
        headquaterValue++;
        if (headquaterCounter > 0 && headquaterValue % headquaterCounter == 0)
        {
            _instance.ShowAdsForPrimaryKey("Headquarter");
        }
    }

    #region ShowMoreGames
    public void ShowMoreGames()
    {


        // Placement flags live in server data, so nothing is shown without it.
        if (!Server.instance.HasServerData)
        {
            Debug.Log("Server has no cached data");
            return;
        }

        _instance.ShowAdsForPrimaryKey("more_games");

        
    }
    #endregion



    public void ShowCBRewardedVideos()
    {
        Chartboost.showRewardedVideo(CBLocation.Default);
    }


    /// <summary>
    /// Stores the callback that RewardPlayer runs once a reward arrives from Chartboost or
    /// AppLovin.
    /// </summary>
    public void ShowCBRewardedVideos(Action CompleteAction=null)
    {
        Chartboost.showRewardedVideo(CBLocation.Default);

        onComplete = CompleteAction;
        Debug.Log("Videos Rewarded Called");
    }

    void Chartboost_didFailToLoadRewardedVideo(CBLocation arg1, CBImpressionError arg2)
    {
        // The first failure is ignored; later failures switch to an AppLovin rewarded ad.
        if (isFirstCache)
        {
            isFirstCache = false;
            return;
        }
         
        Debug.Log("CB Failed Logs: " + arg2.ToString());
        AppLovin.LoadRewardedInterstitial();
        // The coroutine waits one frame after starting the load before showing.
        StartCoroutine(ShowApplovinAD());
    }

    System.Collections.IEnumerator ShowApplovinAD()
    {

        yield return null;
        AppLovin.ShowRewardedInterstitial();
     
    }

    void Chartboost_didCompleteRewardedVideo(CBLocation arg1, int arg2)
    {
        RewardPlayer(arg2);
        // A completed video also ends the ignore-first-failure window.
        isFirstCache = false;
    }

    void RewardPlayer(int amount)
    {
        // Clears the callback before returning so it runs at most once per request; amount is not
        // used.
        if (onComplete != null)
        {
            onComplete();
            onComplete = null;
            return;
        }
    }
    System.Action onComplete;

    void VideoAdFailedToLoad()
    {
    }

    
    


    /// <summary>
    /// Reads placements[key][network] for each network in order, e.g. "gameover" with AdMob false
    /// and AppLovin true calls AppLovinFullScreen; if no flag is true no ad is shown.
    /// </summary>
    public void ShowAdsForPrimaryKey(string keyPlacementName)
    {
        foreach (string adsNetworkName in adsNetworkIDs)
        {
             
            if (Convert.ToBoolean(Server.instance.GetValueForKeyForPlacements(keyPlacementName,adsNetworkName).ToString()))
            {
                
                string methodName = adsNetworkName + "FullScreen";
                CallThisPiece(methodName);
                break;
            }
        }
    }


    void CallThisPiece(string methodName)
    {
        Debug.LogError("Called Method Name: " + methodName);
        Type thisType = this.GetType();
        // NonPublic | Instance finds only private instance methods such as AdMobFullScreen.
        System.Reflection.MethodInfo method = thisType.GetMethod(methodName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        method.Invoke(this, null);
    }

    void AdMobFullScreen()
    {
        // showingAd is cleared again by each network's close callback.
        showingAd = true;
        googleScripts.ShowInterstitial();
    }

    void AppLovinFullScreen()
    {
        showingAd = true;
        ShowApplovinInterstital();
    }
    
    void ChartBoostFullScreen()
    {
            showingAd = true;
                    ShowChartboostAd();
    }
    
    void StartAppFullScreen()
    {
    }



    

    /// <summary>
    /// Shows Chartboost directly, without consulting placement flags.
    /// </summary>
    public void showMoreApps()
    {
        showingAd = true;
        ShowChartboostAd();
    }
}
