/*
 * Plays the spa makeover scene as a chain of ten steps, each a method that drives input through
 * Engine and then asserts the state the scene must leave behind. PlayThrough opens scene 3 and
 * runs the first N steps in order, so each Fact replays every earlier step before its own, and a
 * failure early in the chain fails every later test. The helpers read tools, items, sprites and
 * sparkles from the SpaMakeover that Open stores in the spa field. Each Engine.Run wait gives the
 * scene's animations time to finish, and the asserts that follow depend on those times.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The spa makeover played step by step: each test plays the steps before its own, as a player
// must, and each step checks what it must leave behind.
public class SpaTests : GameTest
{
    /// <summary>
    /// Set by Open; every helper below reads it, so none may run before Open.
    /// </summary>
    SpaMakeover spa;
    static GameManager Game { get { return GameManager.instance; } }

    void Open()
    {
        Launch();
        // These flags are set true before the scene loads so that Foot can assert they are all
        // false afterwards, which shows the spa scene resets them on load.
        Game.circle1 = Game.footNail3 = Game.shower2 = true;
        Load(3);
        spa = UnityEngine.Object.FindObjectOfType<SpaMakeover>();
        // Gives the scene's opening half a second to settle before the first step.
        Engine.Run(0.5f);
    }

    /// <summary>
    /// The clickable tool is the first child of each main category item, not the item itself.
    /// </summary>
    GameObject Tool(int index) { return spa.MainCategoryItems[index].transform.GetChild(0).gameObject; }
    /// <summary>
    /// A tool counts as unlocked only while its BoxCollider is enabled.
    /// </summary>
    bool Unlocked(int index) { return Tool(index).GetComponent<BoxCollider>().enabled; }
    GameObject Item(int index) { return spa.ItemsToDrag[index]; }
    /// <summary>
    /// Later asserts expect values above 1 and below 0, so the scene is expected to drive alpha
    /// past the 0 to 1 range rather than clamp it.
    /// </summary>
    static float Alpha(string name) { return Find(name).GetComponent<tk2dSprite>().color.a; }
    /// <summary>
    /// A sparkle's animator sits on its first child.
    /// </summary>
    static bool Playing(GameObject sparkle) { return sparkle.transform.GetChild(0).GetComponent<tk2dSpriteAnimator>().Playing; }
    static bool TaskSoundPlays() { return SoundController.Instance.TaskSound.isPlaying; }
    /// <summary>
    /// Water counts as running while the object is active or its animator still plays, so a false
    /// result needs both to have stopped.
    /// </summary>
    bool WaterRuns() { return spa.WaterShowerAnimation.activeSelf || spa.WaterShowerAnimation.GetComponent<tk2dSpriteAnimator>().Playing; }

    void AssertLegs(string sprite)
    {
        // Compares sprite ids, looking up the expected one by name in SpaScene.Collection.
        Assert.Equal(SpaScene.Collection.GetSpriteIdByName(sprite), spa.CharacterLegs.GetComponent<tk2dSprite>().spriteId);
    }

    void ClickTool(int index)
    {
        // Stops the task sound first, so a later TaskSoundPlays check reflects only a sound
        // started by this step.
        SoundController.StopSoundEffect(SoundController.mySounds.ktaskSound);
        Engine.Click(Tool(index));
        Engine.Run(0.35f);
    }

    // Presses the item, moves the cursor to the world point, holds it there and releases.
    static void DragTo(GameObject item, float x, float y, int frames = 1)
    {
        Engine.Press(item);
        // Subtracts the camera position from the target point. For example, with the camera at x
        // 9.54 in Aloe, a target of 9.5 moves the mouse to -0.04.
        Vector3 camera = Camera.main.transform.position;
        Engine.MoveMouse(new Vector3(x - camera.x, y - camera.y, 0));
        // The frame count is how long the item is held over the target; later steps hold for 110
        // to 260 frames over the legs at (0, 0.5).
        Engine.Step(frames);
        Engine.Release();
    }

    void Foot()
    {
        // All three flags that Open set to true must have been cleared by loading the scene.
        Assert.False(Game.circle1 || Game.footNail3 || Game.shower2);
        AssertAt(-3.7f, -0.2f, spa.MainCategoryPopUp);
        Assert.True(spa.buttonParticlesAnim[0].activeSelf && Playing(spa.buttonParticlesAnim[0]));
        AssertAt(8, 0, spa.nextButton);
        // Exactly seven tools exist, and none is unlocked before a body part is chosen.
        Assert.True(spa.MainCategoryItems.Count == 7 && Enumerable.Range(0, 7).All(i => !Unlocked(i)));
        // Choosing Foot swaps Panel1 for Panel2 and unlocks tool 0 but not tool 1.
        Engine.Click(Find("Foot"));
        Assert.True(spa.Panel2.activeSelf && !spa.Panel1.activeSelf);
        Assert.True(Unlocked(0));
        Assert.False(Unlocked(1));
    }

    void NailPolish()
    {
        // The sub-category popup keeps its own item list, and the cotton is its first entry.
        SpaSubCatItems sub = spa.SubCategoryPopUp.GetComponent<SpaSubCatItems>();
        ClickTool(0);
        // Clicking a tool disables its collider again.
        Assert.False(Unlocked(0));
        Engine.Run(0.3f);
        // After 0.35 s and a further 0.3 s, the popup has grown to full scale (checked to 3
        // decimals).
        Assert.Equal(1, spa.SubCategoryPopUp.transform.localScale.x, 3);
        GameObject cotton = sub.ItemsToDrag[0];
        Engine.Click(Find("NailPolishBottle"));
        Engine.Run(0.35f);
        Assert.True(Find("nailPolishDrops").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(cotton.activeSelf);
        Engine.Run(2.2f);
        Assert.Equal(0.31f, cotton.transform.localScale.x, 3);

        // Pressing the cotton and holding it for 0.6 s hides the popup; the first mouse move
        // brings it back with the cotton scaled down from 0.31 to 0.2.
        Engine.Press(cotton);
        Engine.Step(2);
        Engine.Run(0.6f);
        Assert.False(spa.SubCategoryPopUp.activeSelf);
        Engine.MoveMouse(new Vector3(-0.9f, -0.5f, 0));
        Engine.Step(2);
        Assert.True(spa.SubCategoryPopUp.activeSelf);
        Assert.Equal(0.2f, cotton.transform.localScale.x, 3);
        // The cursor passes over nail1 to nail5 for one frame each. Every nail's MeshRenderer must
        // be off after release, so skipping any one of them fails the check below.
        for (int i = 1; i <= 5; i++)
        {
            Engine.MoveMouse(Find("nail" + i).transform.position);
            Engine.Step();
        }
        Engine.Release();
        Engine.Run(0.6f);
        Assert.True(Enumerable.Range(1, 5).All(i => !Find("nail" + i).GetComponent<MeshRenderer>().enabled));
        Assert.True(Game.currentNail && sub.TextImages[0].activeSelf && sub.CheckImages[0].activeSelf && TaskSoundPlays());
        Assert.False(sub.footNails.GetComponent<MeshRenderer>().enabled);
        // After 3.5 s the popup has collapsed to scale 0 and the cotton is back at (-8, -0.2).
        Engine.Run(3.5f);
        Assert.Equal(0, spa.SubCategoryPopUp.transform.localScale.x);
        AssertAt(-8, -0.2f, cotton);
        Assert.True(Unlocked(1));
    }

    void Shampoo()
    {
        GameObject bottle = Item(1);
        ClickTool(1);
        // Both spots are shown. The first drag clears circle 0 and the second clears circle 1, and
        // circles is only set after both.
        Assert.True(spa.circles.All(c => c.activeSelf));
        DragTo(bottle, -0.8f, -0.7f);
        Assert.False(spa.circles[0].activeSelf);
        Engine.Run(0.35f);
        Assert.True(spa.ShampooAnimations[0].GetComponent<tk2dSpriteAnimator>().Playing);
        Engine.Run(0.55f);
        Assert.True(Game.circle1);
        DragTo(bottle, 0.5f, 1);
        Assert.False(spa.circles[1].activeSelf);
        Engine.Run(0.9f);
        Assert.True(Game.circle2 && Game.circles && spa.CheckImages[1].activeSelf && TaskSoundPlays());
        Engine.Run(1.5f);
        AssertAt(-8, -0.2f, bottle);
        Assert.True(Unlocked(2) && spa.buttonParticlesAnim[2].activeSelf);
    }

    void BrushAndSoak()
    {
        ClickTool(2);
        // Holds the brush (item 2) on the legs for 260 frames until the soap alpha passes 1.
        DragTo(Item(2), 0, 0.5f, 260);
        Assert.True(Alpha("legs_soap") > 1);
        Assert.True(spa.TextImages[2].activeSelf && TaskSoundPlays());
        Engine.Run(1.4f);
        // The tub and clock slide in. The tub leaves again to y -7 after the clock hand reaches
        // its end angle, and then the soap alpha drops back to 0.
        AssertAt(0, -0.7f, spa.waterTub);
        AssertAt(-4, 0.75f, spa.clock);
        Engine.Run(2.05f);
        Assert.Equal(-180, spa.clock.transform.GetChild(1).rotation.eulerAngles.z, 2);
        Engine.Run(1.05f);
        AssertAt(0, -7, spa.waterTub);
        Assert.Equal(0, Alpha("legs_soap"));
        Assert.Equal(1, Alpha("drop0"));
        Engine.Run(0.75f);
        // The legs sprite advances in steps: dirtyFeet2 here, dirtyFeet3 after honey, dirtyFeet4
        // after the shower, and cleanFeet at the final rinse.
        AssertLegs("dirtyFeet2");
        AssertAt(-3.7f, -0.3f, spa.towel1);
        Assert.True(Playing(spa.buttonParticlesAnim[5]));
    }

    void Towel1()
    {
        Engine.Click(spa.towel1);
        Engine.Run(0.35f);
        // Item 5 is the towel; 205 held frames take the drop alpha below 0.
        DragTo(Item(5), 0, 0.5f, 205);
        Assert.True(Game.towel1);
        Assert.True(Alpha("drop0") < 0);
        Engine.Run(1.1f);
        AssertAt(-3.7f, -0.3f, spa.honeyJar);
        Assert.True(Playing(spa.buttonParticlesAnim[6]));
    }

    void Honey()
    {
        HoneyMixing honey = spa.HoneyMixingPopUp.GetComponent<HoneyMixing>();
        Engine.Click(spa.honeyJar);
        Engine.Run(1.05f);
        // The camera moves down to y -6.05 for the mixing popup, and the targets at y -8 are world
        // points near it.
        AssertAt(0, -6.05f, spa.tk2dCamera);
        DragTo(honey.HoneyMixingItems[0], 0, -8);
        Engine.Run(0.35f);
        Assert.True(honey.HoneyMixingItems_Animations[0].activeSelf);
        Engine.Run(0.35f);
        Assert.True(honey.HoneyParticles.activeSelf);
        Engine.Run(1.25f);
        // The second item only gets a Drag component once the first pour has finished.
        Assert.NotNull(honey.HoneyMixingItems[1].GetComponent<Drag>());
        DragTo(honey.HoneyMixingItems[1], 0.3f, -8);
        Engine.Run(0.6f);
        Assert.True(honey.lemonDrop.activeSelf);
        Engine.Run(1.9f);
        Assert.Equal(SpaScene.Collection.GetSpriteIdByName("lemon1"), Find("HoneyMixingItem2").GetComponent<tk2dSprite>().spriteId);
        GameObject brush = honey.HoneyMixingItems[2];
        float honeyBefore = Alpha("legs_honey");
        // Brushing before the brush has been dipped changes nothing: the honey alpha stays the
        // same and the flag stays false.
        DragTo(brush, 0, 0.5f, 260);
        Assert.Equal(honeyBefore, Alpha("legs_honey"));
        Assert.False(Game.HoneyMixing_Item3_1);
        // Dipping the brush in the bowl at y -8.4 enables its ButtonEffect. After 3.6 s the camera
        // is back at the origin with the brush parented to it.
        DragTo(brush, 0, -8.4f);
        Engine.Run(0.15f);
        Assert.True(brush.GetComponent<ButtonEffect>().enabled);
        Engine.Run(3.6f);
        AssertAt(0, 0, spa.tk2dCamera);
        Assert.Same(spa.tk2dCamera.transform, brush.transform.parent);
        DragTo(brush, 0, 0.5f, 260);
        Assert.True(Alpha("legs_honey") > 1);
        AssertLegs("dirtyFeet3");
        Engine.Run(1.2f);
        AssertAt(-4, 0.75f, spa.clock);
        Engine.Run(2.5f);
        Assert.True(Unlocked(3));
        // Tool 0 (the nail tool) is hidden once honey is done.
        Assert.False(spa.MainCategoryItems[0].activeSelf);
    }

    void ShowerAndTowel()
    {
        ClickTool(3);
        // Uses Press directly rather than DragTo, because the water must be checked while the item
        // is still held.
        Engine.Press(Item(3));
        Assert.True(spa.WaterShowerAnimation.activeSelf && spa.WaterShowerAnimation.GetComponent<tk2dSpriteAnimator>().Playing);
        Engine.MoveMouse(new Vector3(0, 0.5f, 0));
        Engine.Step(205);
        Engine.Release();
        Assert.False(WaterRuns());
        Assert.True(Alpha("legs_honey") < 0);
        AssertLegs("dirtyFeet4");
        Assert.True(spa.CheckImages[3].activeSelf);
        Engine.Run(0.7f);
        Assert.True(Unlocked(4));
        ClickTool(4);
        DragTo(Item(4), 0, 0.5f, 110);
        Assert.True(spa.CheckImages[4].activeSelf && spa.TextImages[1].activeSelf && TaskSoundPlays());
        Engine.Run(0.7f);
        Assert.True(Unlocked(5));
        // After the towel step, only tools 5 and 6 remain active.
        Assert.Equal(new[] { false, false, false, false, false, true, true }, spa.MainCategoryItems.Select(i => i.activeSelf));
    }

    void GelHandAndRazor()
    {
        // Item indices do not follow tool order: 7 is the gel, 9 the piece held over the legs
        // after it, and 8 the razor.
        GameObject gel = Item(7);
        ClickTool(5);
        DragTo(gel, -0.8f, -0.7f);
        Engine.Run(0.3f);
        Assert.True(Alpha("gelPatch1") >= 1 && Alpha("gelPatch2") == 0);
        Engine.Run(0.5f);
        DragTo(gel, 0.5f, 1);
        Engine.Run(0.3f);
        Assert.True(Alpha("gelPatch2") >= 1);
        Assert.True(spa.CheckImages[5].activeSelf);
        Engine.Run(1.2f);
        Assert.True(Item(9).activeSelf);
        DragTo(Item(9), 0, 0.5f, 260);
        Assert.True(Alpha("legs_gel") > 1);
        Assert.False(spa.GelPatches.activeSelf);
        Engine.Run(0.7f);
        Assert.True(Unlocked(6) && spa.GelLegs2.activeSelf && !spa.GelLegs1.activeSelf);
        Assert.True(spa.buttonParticlesAnim[8].activeSelf && Playing(spa.buttonParticlesAnim[8]));
        Assert.False(spa.buttonParticlesAnim[7].activeSelf);

        // Clicking the razor tool turns off sparkle 8.
        ClickTool(6);
        Assert.False(spa.buttonParticlesAnim[8].activeSelf);
        DragTo(Item(8), 0, 0.5f);
        Engine.Run(2.8f);
        Assert.True(Game.razer && spa.CheckImages[6].activeSelf && spa.TextImages[3].activeSelf);
        Assert.False(spa.GelLegs2.transform.GetChild(0).gameObject.activeSelf || spa.GelLegs2.transform.GetChild(1).gameObject.activeSelf);
        AssertAt(-3.7f, -0.3f, spa.aeloveraPopup);
        Assert.True(spa.buttonParticlesAnim[9].activeSelf && Playing(spa.buttonParticlesAnim[9]));
        Assert.False(spa.buttonParticlesAnim[7].activeSelf);
    }

    void Aloe()
    {
        AeloveraMixing aloe = spa.AeloveraMixingPopUp.GetComponent<AeloveraMixing>();
        // The spoon, pack and brush are picked from the mixing items by fixed indices.
        GameObject spoon = aloe.AeloveraMixingItems[3], pack = aloe.AeloveraMixingItems[2], brush = aloe.AeloveraMixingItems[4];
        Engine.Click(spa.aeloveraPopup);
        Assert.False(spa.HoneyMixingPopUp.activeSelf || spa.buttonParticlesAnim[9].activeSelf);
        Engine.Run(1.05f);
        // The camera pans right to x 9.54, so each drag target below is offset by it.
        AssertAt(9.54f, 0, spa.tk2dCamera);
        // The order is checked flag by flag: coffee scoop, then bowl, then salt scoop, then bowl,
        // then pack, then brush; each flag is asserted before the next drag.
        DragTo(spoon, 7.5f, 1);
        Engine.Run(0.45f);
        Assert.True(Game.coffee && aloe.Coffee.activeSelf);
        DragTo(spoon, 9.5f, -2);
        Engine.Run(1.1f);
        Assert.True(Game.AeloveraMixing1 && aloe.ItemsInBowl[0].activeSelf);
        Assert.False(aloe.Coffee.activeSelf);
        DragTo(spoon, 9.2f, 1);
        Engine.Run(0.45f);
        Assert.True(Game.AeloveraMixing2 && aloe.Salt.activeSelf);
        DragTo(spoon, 9.5f, -2);
        Engine.Run(2.5f);
        Assert.True(Game.salt && aloe.ItemsInBowl[1].activeSelf);
        Assert.False(aloe.Salt.activeSelf);
        DragTo(pack, 9.5f, -2);
        Engine.Run(4.3f);
        Assert.True(Game.AeloveraMixing3 && aloe.ItemsInBowl[2].activeSelf);
        Assert.Equal(SpaScene.Collection.GetSpriteIdByName("aleoveraCup"), pack.transform.GetChild(0).GetComponent<tk2dSprite>().spriteId);
        Assert.False(pack.transform.GetChild(1).gameObject.activeSelf);
        DragTo(brush, 9.5f, -2);
        Engine.Run(3.6f);
        Assert.True(Game.AeloveraMixing4);
        AssertAt(0, 0, spa.tk2dCamera);
        DragTo(brush, 0, 0.5f, 260);
        Assert.True(Alpha("legs_coffee") >= 1);
        AssertLegs("dirtyFeet4");
        Engine.Run(2.7f);
        // After aloe, the shower (3) and towel (4) tools are active again with their checks
        // cleared, ready for a second pass.
        Assert.Equal(new[] { false, false, false, true, true, false, false }, spa.MainCategoryItems.Select(i => i.activeSelf));
        Assert.False(spa.CheckImages[3].activeSelf || spa.CheckImages[4].activeSelf);
        Assert.True(Unlocked(3));
    }

    void FinalRinse()
    {
        ClickTool(3);
        DragTo(Item(3), 0, 0.5f, 205);
        AssertLegs("cleanFeet");
        Assert.False(WaterRuns());
        Engine.Run(0.7f);
        Assert.True(Unlocked(4));
        ClickTool(4);
        DragTo(Item(4), 0, 0.5f, 110);
        // The second towel sets towel2 and plays an extra voice sound along with the task sound.
        Assert.True(Game.towel2 && TaskSoundPlays() && SoundController.Instance.thatsGreat1.isPlaying);
        Engine.Run(0.65f);
        // The next button slides from x 8 to x 3 once every step is done.
        AssertAt(3, 0, spa.nextButton);
        Engine.Click(spa.nextButton);
        Engine.Step();
        // Scene 2 is the same index that Play on the main menu reaches.
        Assert.Equal(2, ActiveScene);
    }

    // Opens the spa and plays its first steps, each checking its own outcome.
    void PlayThrough(int steps)
    {
        // The order of this array is the order of play, and Take(steps) runs only a prefix of it.
        Action[] all = { Foot, NailPolish, Shampoo, BrushAndSoak, Towel1, Honey, ShowerAndTowel, GelHandAndRazor, Aloe, FinalRinse };
        Open();
        foreach (Action step in all.Take(steps)) step();
    }

    [Fact] public void J6_FootChoiceUnlocksTheFirstTool() { PlayThrough(1); }
    [Fact] public void J7_CottonRubbedOverTheFiveNailsRemovesThePolish() { PlayThrough(2); }
    [Fact] public void J8_ShampooPoursOnBothSpots() { PlayThrough(3); }
    [Fact] public void J9_BrushingSoapsTheFeetAndTheSoakRuns() { PlayThrough(4); }
    [Fact] public void J10_Towel1DriesTheDrops() { PlayThrough(5); }
    [Fact] public void J11_HoneyIsMixedAndBrushedOn() { PlayThrough(6); }
    [Fact] public void J12_ShowerRinsesAndTowelDries() { PlayThrough(7); }
    [Fact] public void J13_GelSpreadAndShavedShowsTheRazorAndAloeSparkles() { PlayThrough(8); }
    [Fact] public void J14_AloeIsMixedInOrderAndBrushedOn() { PlayThrough(9); }
    [Fact] public void J15_FinalRinseCleansTheFeetAndNextGoesToModeSelection() { PlayThrough(10); }

    [Fact]
    public void HomeGoesBackToTheMainMenu()
    {
        Open();
        Engine.Click(Find("Home"));
        Engine.Step();
        // Home loads scene 1, the scene the splash opens after two seconds.
        Assert.Equal(1, ActiveScene);
    }
}
