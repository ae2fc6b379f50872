using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

/// <summary>
/// Singleton that fetches the ad configuration JSON once at startup and exposes lookups into it.
/// </summary>
public class Server : MonoBehaviour
{

    static Server _instance = null;

    public delegate void DataRecived();
    public static event DataRecived OnDataRecived;
    JObject _serverObject;
    public delegate void DataReciveFailed();
    public static event DataReciveFailed OnDataFailedToRecive;

    public JObject ServerObject
    {
        get
        {
            return _serverObject;
        }
    }

    bool _isDataRecived = false;

    public bool HasServerData
    {
        get
        {
            return _isDataRecived;
        }
    }

    public string AppID;

    public string Sharetext;

    private string ServerId;



    public const string fbLikeString = "fbLike";
    public const string removeadsString = "removeAds";
    public const string isreviewedString = "isReviewed";
    public string FBAppID;

    // The address of the ad configuration server; the application's id is appended to it.
    public string ServerURL = "https://adserver.example/adserver/public/application/";



    public static bool shouldHideAds = false;

    const string proURL = "";
    const string freeURL = "";

    const string proRemoveAds = "";
    const string freeRemoveAds = "";

    /// <summary>
    /// Lazy lookup for callers that run before Awake. If the scene has no Server, FindObjectOfType
    /// returns null and the next line throws.
    /// </summary>
    public static Server instance
    {
        get
        {
            if (_instance == null)
            {
                //if not, set instance to this
                _instance = FindObjectOfType<Server>();
                //Sets this to not be destroyed when reloading scene
                DontDestroyOnLoad(_instance.gameObject);
                return _instance;
            }
            return _instance;
        }
    }


    void InitializeConstants()
    {
        AppID = @"com.highheels.shoedesignmakeover";

         ServerId = "YOUR_SERVER_APP_ID";
        FBAppID = "YOUR_FACEBOOK_APP_ID";
    }

    // Use this for initialization
    void Awake()
    {
        // A duplicate is destroyed with its whole GameObject, so only the first Server survives
        // scene loads.
        if (_instance == null)
        {
            //if not, set instance to this
            _instance = this;
            //Sets this to not be destroyed when reloading scene
            DontDestroyOnLoad(this);
        }
        //If instance already exists and it's not this:
        else if (this != _instance)
        {
            //Destroys this, as to not have instance duplicates
            Destroy(gameObject);
        }
    }
    void Start()
    {

        // Must run first, because the request URL ends with ServerId.
        InitializeConstants();
        WWW www = new WWW(ServerURL + ServerId);
        StartCoroutine(WaitForRequest(www));
    }



    IEnumerator WaitForRequest(WWW www)
    {

        // HasServerData stays false until the response arrives and parses. On a network error it
        // stays false and OnDataFailedToRecive fires.
        yield return www;

        // check for errors
        if (www.error == null)
        {
            Debug.Log("WWW Ok!: " + www.text);
            // JObject.Parse throws on invalid JSON. The flag then stays false and neither event
            // fires.
            _serverObject = JObject.Parse(www.text);
            _isDataRecived = true;

            if (OnDataRecived != null)
                OnDataRecived();
        }
        else
        {
            _isDataRecived = false;

            if (OnDataFailedToRecive != null)
                OnDataFailedToRecive();

            Debug.Log("WWW Error: " + www.error);
        }
    }



    /// <summary>
    /// Callers must check HasServerData first, because ServerObject is null until the response
    /// parses.
    /// </summary>
    public object GetValueForKey(string key, string position = "parameters")
    {

        return ServerObject[position][key];


    }

    /// <summary>
    /// The layout is placements, then the placement name, then the network name.
    /// </summary>
    public object GetValueForKeyForPlacements(string key, string key2, string position = "placements")
    {

        return ServerObject[position][key][key2];


    }


}
