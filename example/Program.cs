// The start: plays the engine's part for the first scenes of the game. It creates the objects
// that scenes 0 (splash, with the managers that live on), 1 (main menu) and 2 (mode selection)
// hold, sets their inspector fields, runs the frames and clicks Play.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    // The ad configuration stand-in (stubs/adserver), copied beside the program.
    public static readonly string AdServer = new Uri(Path.Combine(AppContext.BaseDirectory, "stubs", "adserver") + "/").AbsoluteUri;

    /// <summary>
    /// Main hooks this to SceneManager.sceneLoaded, which Engine raises at the end of the frame in
    /// which the game called LoadScene, after that frame's root objects that are not kept on load
    /// have been destroyed.
    /// </summary>
    public static void Build(Scene scene)
    {
        // Scene 0 is built only once, by Main before the first frame; any other index than 1 or 2,
        // including 0, builds nothing here.
        if (scene.buildIndex == 1) MainMenu();
        if (scene.buildIndex == 2) ModeSelection();
    }

    public static GameObject Camera(string name = "Main Camera")
    {
        GameObject camera = new GameObject(name) { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        // At (0, 0, -10) the camera sits behind the sprite plane; Engine.Press sets the mouse to
        // object position minus camera position, and the stub ScreenToWorldPoint adds the camera's
        // x and y back, so an object at (0.3, 6) gives mouse (0.3, 6, 0) and maps back to the same
        // point.
        camera.transform.position = new Vector3(0, 0, -10);
        return camera;
    }

    // A tk2d button: clicking its object sends message (with parameter, if any) to target.
    public static GameObject Button(string name, GameObject target, string message, object parameter = null, Transform parent = null)
    {
        GameObject button = new GameObject(name);
        button.transform.parent = parent;
        // Engine sends OnMouseDown and OnMouseUp only to an object with an enabled BoxCollider, so
        // without it a click on the button reaches nothing.
        button.AddComponent<BoxCollider>();
        tk2dButton tk2d = button.AddComponent<tk2dButton>();
        tk2d.targetObject = target;
        tk2d.messageName = message;
        tk2d.messageParameter = parameter;
        return button;
    }

    public static void Splash()
    {
        Camera();
        GameObject gameManager = new GameObject("GameManager");
        gameManager.AddComponent<GameManager>();
        gameManager.AddComponent<Purchaser>();

        GameObject sounds = new GameObject("SoundController");
        SoundController controller = sounds.AddComponent<SoundController>();
        // Each sound field gets its own AudioSource on the same object, so each keeps its own
        // isPlaying state.
        controller.amazing = sounds.AddComponent<AudioSource>();
        controller.good = sounds.AddComponent<AudioSource>();
        controller.thatsGreat1 = sounds.AddComponent<AudioSource>();
        controller.thatsGreat2 = sounds.AddComponent<AudioSource>();
        controller.buttonClick = sounds.AddComponent<AudioSource>();
        controller.TaskSound = sounds.AddComponent<AudioSource>();
        controller.yeeWithClapping = sounds.AddComponent<AudioSource>();

        new GameObject("Server").AddComponent<Server>().ServerURL = AdServer;

        GameObject ads = new GameObject("AdsManager");
        ads.AddComponent<ApplovinChartboostScript>().googleScripts = ads.AddComponent<GoogleMobileAdsDemoScript>();

        new GameObject("Splash").AddComponent<Splash>();
    }

    public static void MainMenu()
    {
        Camera();
        GameObject menuObject = new GameObject("MainMenu");
        MainMenu menu = menuObject.AddComponent<MainMenu>();
        menu.moreGames_Identifier = "YOUR_DEVELOPER_ID";
        menu.UnlockAllItems_PopUp = new GameObject("UnlockAllItems_PopUp");
        menu.UnlockAllItems_PopUp.transform.position = new Vector3(0.3f, 6f, 0);
        Transform popup = menu.UnlockAllItems_PopUp.transform;
        // The four elements are added to IAPObjects in this order; the two Buy entries start
        // active and the two Owned entries inactive, the state of a player who owns nothing.
        foreach (string owned in new[] { "BuyUnlockAll", "BuyRemoveAds", "OwnedUnlockAll", "OwnedRemoveAds" })
        {
            GameObject element = new GameObject(owned);
            element.transform.parent = popup;
            element.SetActive(owned.StartsWith("Buy"));
            menu.IAPObjects.Add(element);
        }
        menu.IAPButton = Button("IAPButton", menuObject, "OnIAPButtonClicked");
        Button("Play", menuObject, "OnPlayButtonClicked");
        Button("RateUs", menuObject, "OnRateUsButtonClicked");
        Button("MoreGames", menuObject, "OnMoreGamesButtonClicked");
        // These three buttons are children of the popup, so they are inactive with it and
        // destroyed with it.
        Button("Cancel", menuObject, "OnCancelButtonClicked", null, popup);
        Button("UnlockAll", menuObject, "OnUnlockAllItemsClicked", null, popup);
        Button("RemoveAds", menuObject, "OnRemoveAdsButtonClicked", null, popup);
    }

    public static void ModeSelection()
    {
        Camera();
        GameObject modes = new GameObject("ModeSelection");
        ModeSelection selection = modes.AddComponent<ModeSelection>();
        selection.Lock = new GameObject("Lock");
        selection.Buttons = new[] { Button("Mode1", modes, "OnClickSelectionMode_1"), Button("Mode2", modes, "OnClickSelectionMode_2") };
    }
}

public static class Program
{
    public static void Main()
    {
        // Set before any scene object exists, so scripts that read the identifier see it from
        // their first frame.
        Application.identifier = "com.highheels.shoedesignmakeover";
        // Subscribed before any frame runs, so the first LoadScene the game makes already builds
        // its scene.
        SceneManager.sceneLoaded += Scenes.Build;
        Scenes.Splash();
        // Run(1) steps 60 frames of game time.
        Engine.Run(1);
        Console.WriteLine("== server data read: " + Server.instance.HasServerData + ", active scene: " + SceneManager.GetActiveScene().buildIndex);
        // Run(1.1f) rounds 1.1 × 60 to 66 frames.
        Engine.Run(1.1f);
        Console.WriteLine("== active scene: " + SceneManager.GetActiveScene().buildIndex + ", GameManager alive: " + (bool)GameManager.instance);
        Engine.Click(GameObject.Find("Play"));
        // One more frame is needed because a LoadScene made on the click only takes effect at the
        // end of a frame.
        Engine.Step();
        Console.WriteLine("== Play clicked, active scene: " + SceneManager.GetActiveScene().buildIndex);
    }
}
