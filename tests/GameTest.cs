/*
 * Base class for the test classes here: its constructor puts the game's statics back to start-up
 * values and hooks scene loading so each loaded build index gets its contents built, and its
 * helpers launch the game, load scenes and query logs, objects and positions.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh launch: the engine stand-in reset, and the game's own statics back to
// what a new process has. Scenes 0-2 come from the example, 3-5 from the tests' scene builders.
public abstract class GameTest
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one; the handler
    /// added at the end builds scene 3, 4 or 5 after the common objects from Scenes.Build.
    /// </summary>
    protected GameTest()
    {
        Engine.Reset();
        foreach (string counter in new[] { "launchValue", "gameOverValue", "foregroundValue" }) SetStatic(typeof(ApplovinChartboostScript), counter, 0);
        SetStatic(typeof(Purchaser), "m_StoreController", null);
        SetStatic(typeof(Purchaser), "m_StoreExtensionProvider", null);
        GameManager.isMute = false;
        GameManager.currentScene = GameManager.previousScene = GameManager.GameScenes.none;
        GameManager.currentHighHeelsDecoreCategory = GameManager.HighHeelsDecoreCategory.sandal;
        GameManager.currentSandalType = GameManager.Sandal.sandal1;
        GameManager.currentHeelType = GameManager.Heel.heel1;
        GameManager.currentSandalBaseType = GameManager.SandalBase.sandalBase1;
        GameManager.currentHeelAcceessorieType = GameManager.HeelAcceessorie.heelAcceessorie1;
        GameManager.currentHeelDecoreType = GameManager.HeelDecore.heelDecore1;
        GameManager.currentHeelDesignType = GameManager.HeelDesign.heelDesign1;
        Application.identifier = "com.highheels.shoedesignmakeover";
        SceneManager.sceneLoaded += scene =>
        {
            Scenes.Build(scene);
            if (scene.buildIndex == 3) SpaScene.Build();
            if (scene.buildIndex == 4) ShoeScene.Build();
            if (scene.buildIndex == 5) GameOverScene.Build();
        };
    }

    /// <summary>
    /// Looks up only private static fields; if the name is wrong or the field is public, GetField
    /// returns null and the call throws NullReferenceException, which shows up as a constructor
    /// failure.
    /// </summary>
    static void SetStatic(Type type, string field, object value)
    {
        type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
    }

    // Scene 0 with its managers, run until the splash has given way to the main menu.
    protected static void Launch()
    {
        Scenes.Splash();
        Engine.Run(2.1f);
    }

    /// <summary>
    /// One step after the request lets the load take effect before the caller inspects the scene.
    /// </summary>
    protected static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step();
    }

    protected static int ActiveScene { get { return SceneManager.GetActiveScene().buildIndex; } }
    /// <summary>
    /// Substring match over every recorded message, so a line logged at any point in the test
    /// matches; Count gives how many messages contain the text.
    /// </summary>
    protected static bool Logged(string text) { return Debug.messages.Any(m => m.Contains(text)); }
    protected static int Count(string text) { return Debug.messages.Count(m => m.Contains(text)); }
    protected static GameObject Find(string name) { return GameObject.Find(name); }

    /// <summary>
    /// Compares x and y rounded to three decimals and ignores z; for example 9.4996 passes for 9.5.
    /// </summary>
    protected static void AssertAt(float x, float y, GameObject go)
    {
        Assert.Equal(x, go.transform.position.x, 3);
        Assert.Equal(y, go.transform.position.y, 3);
    }
}
