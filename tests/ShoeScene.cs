/*
 * Builds scene 4's object tree in code and hands the game script its references, so the tests can
 * click buttons and read sprites, locks, particles and popup positions. The three string tables
 * share one index per category: a slot's icon, the dressed part and its sprite all come from the
 * same position.
 */
using System.Linq;
using UnityEngine;

// Scene 4, shoe decoration, as the host creates it: the HighHeelsDecore script on "ShoeScene",
// its category panel (cat1-6), item slots (obj1-6) with their locks (lock1-6), the feet with
// their six parts, particles, the unlock popup and the next and home buttons.
public static class ShoeScene
{
    /// <summary>
    /// Index c-1 belongs to category c: cat2, for instance, shows baseIcon1 to baseIcon6 in its
    /// slots and dresses the base part with base1 to base6.
    /// </summary>
    public static readonly string[] Icons = { "highHeel_icon", "baseIcon", "decore_icon", "heel_icon", "heelDesign_icon", "heelAcsessories_icon" };
    public static readonly string[] Parts = { "sandal", "base", "heelDecore", "heel", "heelDesign", "heelAcceessorie" };
    public static readonly string[] PartSprites = { "highHeel", "base", "decore", "heel", "heelDesign", "HeelAsseccorie" };

    static GameObject Child(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    /// <summary>
    /// A particle system with one child system, matching the tests that check child 0 is playing.
    /// </summary>
    static GameObject Particles(string name)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<ParticleSystem>();
        Child(name + "_child", go.transform).AddComponent<ParticleSystem>();
        return go;
    }

    public static HighHeelsDecore Build()
    {
        Scenes.Camera();
        GameObject sceneObject = new GameObject("ShoeScene");
        HighHeelsDecore shoe = sceneObject.AddComponent<HighHeelsDecore>();
        // Every name in Icons and then PartSprites gets suffixes 1 to 6, giving 72 sprite names
        // from highHeel_icon1 through HeelAsseccorie6.
        shoe.dressUpCollection = new tk2dSpriteCollectionData(Icons.Concat(PartSprites)
            .SelectMany(name => Enumerable.Range(1, 6).Select(i => name + i)).ToArray());

        shoe.UI_Elements = new[] { new GameObject("MainCategoryPanel"), new GameObject("SubCategoryPanel") };
        // One content object per panel: index 0 holds the category buttons, index 1 the item
        // slots, and the up and down buttons scroll these.
        shoe.ScrollableContens = shoe.UI_Elements.Select(p => Child(p.name + "Content", p.transform)).ToArray();
        // Category button i is wired with argument i, so cat1 to cat6 select categories 1 to 6.
        shoe.MainCategortyButtons = Enumerable.Range(1, 6)
            .Select(i => Scenes.Button("cat" + i, sceneObject, "PopulateMainCatItems", i, shoe.ScrollableContens[0].transform)).ToArray();
        shoe.MainCategorty_UpAndDownButtons = new[] { Scenes.Button("MainUp", sceneObject, "OnClicked_MoveUpButtonMainCat"),
            Scenes.Button("MainDown", sceneObject, "OnClicked_MoveDownButtonMainCat") };
        shoe.SubCategorty_UpAndDownButtons = new[] { Scenes.Button("SubUp", sceneObject, "OnClicked_MoveUpButtonSubCat"),
            Scenes.Button("SubDown", sceneObject, "OnClicked_MoveDownButtonSubCat") };
        shoe.mainItems = Enumerable.Range(1, 6).Select(i =>
        {
            GameObject slot = Child("slot" + i, shoe.ScrollableContens[1].transform);
            // The clickable item sits inside its slot and carries the sprite that the chosen
            // category fills.
            Scenes.Button("obj" + i, sceneObject, "PopulateSubCatItems", i, slot.transform).AddComponent<tk2dSprite>();
            return slot;
        }).ToArray();
        // Lock i is parented to slot i, so lockItems[4] is lock5 and guards obj5.
        shoe.lockItems = Enumerable.Range(1, 6)
            .Select(i => Scenes.Button("lock" + i, sceneObject, "OnLockButtonClicked", i, shoe.mainItems[i - 1].transform)).ToArray();

        // CharacterFoot is the name the game-over tests look up to see that the feet outlive scene
        // 4.
        shoe.CharacterFeet = new GameObject("CharacterFoot");
        foreach (string part in Parts)
            Child(part, shoe.CharacterFeet.transform).AddComponent<tk2dSprite>().Collection = shoe.dressUpCollection;
        // Five effects, indices 0 to 4; the tests map categories onto these indices.
        shoe.Particles = Enumerable.Range(0, 5).Select(i => Particles("particles" + i)).ToArray();

        shoe.UnlockAllItems_PopUp = new GameObject("UnlockPopup");
        // The popup's resting position; the tests expect it back here after Cancel and at y -0.4
        // while open.
        shoe.UnlockAllItems_PopUp.transform.position = new Vector3(0.1f, -6.84f, 0);
        Transform popup = shoe.UnlockAllItems_PopUp.transform;
        Scenes.Button("Cancel", sceneObject, "OnCancelButtonClicked", null, popup);
        Scenes.Button("UnlockAll", sceneObject, "OnUnlockAllItemsClicked", null, popup);
        Scenes.Button("RemoveAds", sceneObject, "OnRemoveAdsButtonClicked", null, popup);
        // Order matters: indices 0 and 1 are the buy objects, 2 and 3 the owned ones, which start
        // hidden.
        shoe.IAPObjects.AddRange(new[] { "BuyUnlockAll", "BuyRemoveAds", "OwnedUnlockAll", "OwnedRemoveAds" }.Select(n => Child(n, popup)));
        shoe.IAPObjects[2].SetActive(false);
        shoe.IAPObjects[3].SetActive(false);
        shoe.nextButton = Scenes.Button("Next", sceneObject, "OnClickNextButton");
        Scenes.Button("Home", sceneObject, "OnHomeButtonClicked");
        return shoe;
    }
}

// Scene 5, game over: the GameOver script with its UI, particles and the tk2dCamera that holds
// the screenshot script and the capture plug-in; the designed feet come from scene 4.
public static class GameOverScene
{
    public static void Build()
    {
        GameObject camera = Scenes.Camera("tk2dCamera");
        // The screenshot components sit on the same camera that GameOver receives as tk2dCamera.
        camera.AddComponent<CaptureAndSave>();
        camera.AddComponent<CaptureAndSaveScreenShot>();
        GameObject sceneObject = new GameObject("GameOver");
        GameOver gameOver = sceneObject.AddComponent<GameOver>();
        gameOver.tk2dCamera = camera;
        gameOver.UIElements = new GameObject("UIElements");
        gameOver.particles = new GameObject("particles");
        gameOver.particles.AddComponent<ParticleSystem>();
        // The child system is what the game-over test checks as child 0 alongside the parent.
        GameObject child = new GameObject("sparkles");
        child.transform.parent = gameOver.particles.transform;
        child.AddComponent<ParticleSystem>();
        // Both buttons are children of UIElements, so deactivating that object takes them out of
        // the hierarchy too.
        Scenes.Button("ScreenShot", sceneObject, "OnSceenShotBtnClicked", null, gameOver.UIElements.transform);
        Scenes.Button("Home", sceneObject, "OnHomeButtonClicked", null, gameOver.UIElements.transform);
    }
}
