/*
 * Builds scene 3 in code, setting positions, active states and sprite alphas directly. Obj,
 * Sprite, Animated, Sparkles and Tool are small factories; Build creates the main scene and calls
 * Honey, Aloe and SubCategory for the popups, and the brushes Honey and Aloe return go into the
 * list of draggable tools. Build must assign the two mixing popups before that list is made, since
 * Honey and Aloe read them.
 */
using System.Linq;
using UnityEngine;

// Scene 3, the spa makeover, as the host creates it: SpaMakeover on "Spa" with its tool buttons,
// the tools to drag (named as Drag.cs tests them), the sub category popup with the cotton and the
// nails, the honey and aloe mixing popups with their items and Pos pivots, and the sprites the
// scripts find by name (legs_soap, DropImage, legs_honey, legs_coffee, legs_gel, gelPatch1/2).
public static class SpaScene
{
    /// <summary>
    /// Every sprite made by Sprite uses this one collection.
    /// </summary>
    public static readonly tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData(
        "dirtyFeet1", "dirtyFeet2", "dirtyFeet3", "dirtyFeet4", "cleanFeet", "arrow", "lemon", "lemon1", "honeyBrush", "aleoveraPack", "aleoveraCup", "aleoBrush");

    /// <summary>
    /// The position is local, applied after parenting, so x and y are offsets from the parent; the
    /// active flag is set last.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Alpha 0 makes a sprite start fully transparent; the leg overlays, drops and gel patches are
    /// built that way.
    /// </summary>
    static GameObject Sprite(GameObject go, float alpha = 1)
    {
        tk2dSprite sprite = go.AddComponent<tk2dSprite>();
        sprite.Collection = Collection;
        sprite.color = new Color(1, 1, 1, alpha);
        return go;
    }

    // An animator on the object, or on its child 0 when child is set; a clip of the given length.
    static GameObject Animated(string name, GameObject parent = null, float seconds = 0, bool child = true, bool active = true)
    {
        GameObject go = Obj(name, parent, 0, 0, active);
        GameObject holder = child ? Obj(name + "Anim", go) : go;
        tk2dSpriteAnimator animator = holder.AddComponent<tk2dSpriteAnimator>();
        if (seconds > 0) animator.clip = new tk2dSpriteAnimationClip { name = name, fps = 10, frames = (int)(seconds * 10) };
        return go;
    }

    /// <summary>
    /// Each sparkle starts inactive with its animator on a child named with Anim.
    /// </summary>
    static GameObject[] Sparkles(string name, int count, GameObject parent = null)
    {
        return Enumerable.Range(0, count).Select(i => Animated(name + i, parent, 0, true, false)).ToArray();
    }

    /// <summary>
    /// By default a tool is inactive at (-8, -0.2); its collider is on the tool and its sprite on a
    /// child named name plus Sprite.
    /// </summary>
    static GameObject Tool(string name, GameObject parent = null, float x = -8, float y = -0.2f, bool active = false)
    {
        GameObject tool = Obj(name, parent, x, y, active);
        tool.AddComponent<BoxCollider>();
        Sprite(Obj(name + "Sprite", tool));
        return tool;
    }

    public static SpaMakeover Build()
    {
        GameObject camera = Scenes.Camera("tk2dCamera");
        GameObject spaObject = Obj("Spa");
        SpaMakeover spa = spaObject.AddComponent<SpaMakeover>();
        spa.tk2dCamera = camera;
        spa.arrow = Obj("arrow");
        spa.arrowPosObject = Obj("arrowPos", null, 1, 1);
        spa.Panel1 = Obj("Panel1");
        Scenes.Button("Foot", spaObject, "OnFootButtonClicked", null, spa.Panel1.transform);
        spa.Panel2 = Obj("Panel2");
        Scenes.Button("Home", spaObject, "OnHomeButtonClicked");
        spa.nextButton = Scenes.Button("Next", spaObject, "OnClickNextButton");
        spa.nextButton.transform.position = new Vector3(8, 0, 0);

        spa.MainCategoryPopUp = Obj("MainCategoryPopUp", null, -8, -0.2f);
        spa.MainCatItemsDirectParent = Obj("MainCategoryItems", spa.MainCategoryPopUp);
        // Button i under tool i is wired to tools[i], so toolButton0 calls
        // OnClickNaiPolishBottleButton and toolButton6 calls OnClickRazerButton.
        string[] tools = { "OnClickNaiPolishBottleButton", "OnClikShampooBottleButton", "OnClickBrushButton", "OnClickShowerButton", "OnClickTowelButton", "OnClickGelButton", "OnClickRazerButton" };
        for (int i = 0; i < tools.Length; i++)
            Scenes.Button("toolButton" + i, spaObject, tools[i], null, Obj("tool" + i, spa.MainCatItemsDirectParent).transform);
        // Ten sparkles, only the first one active at the start.
        spa.buttonParticlesAnim = Sparkles("sparkle", 10);
        spa.buttonParticlesAnim[0].SetActive(true);
        // Four text images and seven check marks, all hidden at first.
        spa.TextImages = Enumerable.Range(0, 4).Select(i => Obj("text" + i, null, 0, 0, false)).ToList();
        spa.CheckImages = Enumerable.Range(0, 7).Select(i => Obj("check" + i, null, 0, 0, false)).ToList();
        spa.circles = new[] { Obj("circle1"), Obj("circle2") };
        // Both shampoo pours hold their animator on the object itself and last 0.5 s, 5 frames.
        spa.ShampooAnimations = new[] { Animated("shampooPour1", null, 0.5f, false, false), Animated("shampooPour2", null, 0.5f, false, false) };
        // The shower water has an animator but no clip.
        spa.WaterShowerAnimation = Animated("water", null, 0, false, false);
        spa.waterTub = Obj("waterTub", null, 0, -7);
        spa.stool = Obj("stool");
        spa.clock = Obj("clock", null, -8, 0.75f);
        Obj("clockFace", spa.clock);
        Obj("clockHand", spa.clock);
        spa.towel1 = Scenes.Button("towel1Button", spaObject, "OnClickTowel1_Button");
        spa.honeyJar = Scenes.Button("honeyJarButton", spaObject, "OnClickHoneyJar_Button");
        spa.aeloveraPopup = Scenes.Button("aeloveraButton", spaObject, "OnClickAelovera_Button");
        // The towel, honey jar and aloe buttons all start at (-8, -0.3).
        foreach (GameObject button in new[] { spa.towel1, spa.honeyJar, spa.aeloveraPopup }) button.transform.position = new Vector3(-8, -0.3f, 0);

        spa.CharacterLegs = Sprite(Obj("CharacterLegs"));
        // These leg overlays and the three drops start transparent over the fully opaque
        // CharacterLegs sprite.
        foreach (string legs in new[] { "legs_soap", "legs_honey", "legs_coffee" }) Sprite(Obj(legs), 0);
        GameObject drops = Obj("DropImage");
        for (int i = 0; i < 3; i++) Sprite(Obj("drop" + i, drops), 0);
        spa.GelPatches = Obj("GelPatches");
        Sprite(Obj("gelPatch1", spa.GelPatches), 0);
        Sprite(Obj("gelPatch2", spa.GelPatches), 0);
        // GelLegs1 starts transparent; GelLegs2 starts inactive with a left and a right leg
        // sprite.
        spa.GelLegs1 = Sprite(Obj("legs_gel"), 0);
        spa.GelLegs2 = Obj("legs_gel2", null, 0, 0, false);
        Sprite(Obj("gelLegLeft", spa.GelLegs2));
        Sprite(Obj("gelLegRight", spa.GelLegs2));

        // These two assignments must come before ItemsToDrag below, because Honey and Aloe take
        // their popup from these fields; a null popup would make AddComponent fail.
        spa.HoneyMixingPopUp = Obj("HoneyMixingPopUp", null, -7.5f, -6.5f, false);
        spa.AeloveraMixingPopUp = Obj("AeloveraMixingPopUp", null, 1, 0, false);
        // The hand tool sits at the origin and, with the Tool default, starts inactive; it is
        // given Drag.
        GameObject hand = Tool("Hand", null, 0, 0);
        hand.AddComponent<Drag>();
        // Index order: 1 shampoo bottle, 2 foot brush, 3 shower, 4 towel, 5 Towel1, 6 honey brush,
        // 7 gel, 8 razor, 9 hand, 10 aloe brush, with the object at 0 keeping the rest at these
        // indices.
        spa.ItemsToDrag = new[] { Obj("unused"), Tool("ShampooBottle"), Tool("FootBrush"), Tool("Shower"), Tool("Towel"), Tool("Towel1"),
            Honey(spa), Tool("Gel"), Tool("Razer"), hand, Aloe(spa) }.ToList();
        SubCategory(spa);
        return spa;
    }

    static void SubCategory(SpaMakeover spa)
    {
        spa.SubCategoryPopUp = Obj("SubCategoryPopUp", null, 0, 0, false);
        // The popup starts inactive and at zero scale.
        spa.SubCategoryPopUp.transform.localScale = new Vector3(0, 0, 0);
        SpaSubCatItems sub = spa.SubCategoryPopUp.AddComponent<SpaSubCatItems>();
        sub.SpaMakeover = spa.gameObject;
        GameObject items = Obj("SubCategoryItems", spa.SubCategoryPopUp);
        // The nail polish bottle button sits in NailPolishItem with a particle system child named
        // nailPolishDrops.
        GameObject bottle = Scenes.Button("NailPolishBottle", spa.SubCategoryPopUp, "OnClickSubCat_Item1", null, Obj("NailPolishItem", items).transform);
        Obj("nailPolishDrops", bottle).AddComponent<ParticleSystem>();
        Obj("CottonItem", items, 0, 0, false);
        sub.Arrow = Obj("SubArrow");
        sub.Arrow.AddComponent<DownArrowEffect>();
        Sprite(Obj("SubArrowSprite", sub.Arrow));
        // Cotton is tagged cotton, starts at zero scale at (2, -1.5), and is handed the popup
        // through OnMouseDragging.
        GameObject cotton = Tool("CottonWet", null, 2, -1.5f);
        cotton.tag = "cotton";
        cotton.transform.localScale = new Vector3(0, 0, 0);
        cotton.AddComponent<OnMouseDragging>().SubCategoryPopUp = spa.SubCategoryPopUp;
        sub.ItemsToDrag.Add(cotton);
        sub.footNails = Obj("FootNails");
        sub.footNails.AddComponent<MeshRenderer>();
        for (int i = 1; i <= 5; i++)
        {
            // Five nails in a row at y 1.5, x from -0.7 to 1.3 in steps of 0.5, each with a 0.3
            // collider and a CollisionScript; they are not parented to FootNails.
            GameObject nail = Obj("nail" + i, null, -1.2f + 0.5f * i, 1.5f);
            nail.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
            nail.AddComponent<MeshRenderer>();
            nail.AddComponent<CollisionScript>();
        }
        // Adds one hidden text and one hidden check to the sub category's own lists.
        sub.TextImages.Add(Obj("nailText", null, 0, 0, false));
        sub.CheckImages.Add(Obj("nailCheck", null, 0, 0, false));
    }

    // The honey popup; gives the honey brush, which the spa scene drags onto the foot.
    static GameObject Honey(SpaMakeover spa)
    {
        GameObject popup = spa.HoneyMixingPopUp;
        HoneyMixing honey = popup.AddComponent<HoneyMixing>();
        honey.SpaMakeover = spa.gameObject;
        // One position per item; item i and its Pos pivot share places[i-1].
        float[][] places = { new[] { 6.73f, 0.76f }, new[] { 8.85f, 0.76f }, new[] { 7.8f, 0.76f } };
        honey.HoneyMixingItems = Enumerable.Range(1, 3).Select(i =>
        {
            GameObject item = Tool("HoneyMixing_Item" + i, popup, places[i - 1][0], places[i - 1][1], true);
            // Renames the sprite child from HoneyMixing_Item{i}Sprite to HoneyMixingItem{i}.
            item.transform.GetChild(0).name = "HoneyMixingItem" + i;
            Obj("HoneyMixingItem" + i + "Pos", popup, places[i - 1][0], places[i - 1][1]);
            return item;
        }).ToArray();
        // A second pivot, at (-3, -1), exists only for item 3.
        Obj("HoneyMixingItem3Pos2", popup, -3, -1);
        // Item 2's sprite gets a 5-frame clip at 10 fps, half a second.
        honey.HoneyMixingItems[1].transform.GetChild(0).gameObject.AddComponent<tk2dSpriteAnimator>().clip = new tk2dSpriteAnimationClip { fps = 10, frames = 5 };
        // Item 3, the brush returned below, starts with its ButtonEffect off.
        honey.HoneyMixingItems[2].AddComponent<ButtonEffect>().enabled = false;
        honey.buttonParticlesAnim = Sparkles("honeySparkle", 3, popup);
        // The honey pour lasts 0.6 s, 6 frames, with its animator on a child and the object
        // active.
        honey.HoneyMixingItems_Animations = new[] { Animated("honeyPour", popup, 0.6f) };
        honey.HoneyParticles = Obj("honeyParticles", popup);
        honey.lemonDrop = Obj("lemonDrop", popup, 1.4f, -0.5f);
        // Item 3 becomes ItemsToDrag[6].
        return honey.HoneyMixingItems[2];
    }

    // The aloe popup; gives the aloe brush, which the spa scene drags onto the foot.
    static GameObject Aloe(SpaMakeover spa)
    {
        GameObject popup = spa.AeloveraMixingPopUp;
        AeloveraMixing aloe = popup.AddComponent<AeloveraMixing>();
        aloe.SpaMakeover = spa.gameObject;
        // Items 1 to 5 sit at these places; only 3, 4 and 5 get Pos pivots, and item 5 also a
        // second pivot at (-3, -1).
        float[][] places = { new[] { 6, -0.5f }, new[] { 8.5f, -1.65f }, new[] { 10, -0.3f }, new[] { 8.9f, -0.7f }, new[] { 7, -0.5f } };
        aloe.AeloveraMixingItems = Enumerable.Range(1, 5)
            .Select(i => Tool("AeloveraMixing_Item" + i, popup, places[i - 1][0], places[i - 1][1], true)).ToArray();
        foreach (int i in new[] { 3, 4, 5 }) Obj("AeloveraMixingItem" + i + "Pos", popup, places[i - 1][0], places[i - 1][1]);
        Obj("AeloveraMixingItem5Pos2", popup, -3, -1);
        // Item 3 carries a child named lid.
        Obj("lid", aloe.AeloveraMixingItems[2]);
        aloe.AeloveraMixingItems[4].AddComponent<ButtonEffect>().enabled = false;
        aloe.AeloveraParticles = Obj("aloeParticles", popup);
        aloe.buttonParticlesAnim = Sparkles("aloeSparkle", 5, popup);
        // Pours last 0.5 s and bowl fills 0.4 s; all start inactive with animators on children, in
        // the order coffee, salt, aloe.
        aloe.AeloveraMixingItems_Animations = new[] { "coffeePour", "saltPour", "aloePour" }.Select(n => Animated(n, popup, 0.5f, true, false)).ToArray();
        aloe.ItemsInBowl = new[] { "coffeeInBowl", "saltInBowl", "aloeInBowl" }.Select(n => Animated(n, popup, 0.4f, true, false)).ToArray();
        aloe.Coffee = Obj("Coffee", popup, 0, 0, false);
        aloe.Salt = Obj("Salt", popup, 0, 0, false);
        aloe.Arrow = Obj("AloeArrow", popup);
        aloe.Arrow.AddComponent<DownArrowEffect>();
        // Item 5 becomes ItemsToDrag[10].
        return aloe.AeloveraMixingItems[4];
    }
}
