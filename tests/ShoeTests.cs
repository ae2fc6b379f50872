/*
 * Exercises the shoe decoration scene: the category list and item slots scroll in rows of three,
 * locked items open the unlock popup instead of dressing the feet, each category dresses its own
 * foot part, and Next carries the feet into scene 5.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShoeTests : GameTest
{
    /// <summary>
    /// Waits 1.1 s after the load before returning the scene script, giving the scene time to
    /// settle.
    /// </summary>
    static HighHeelsDecore OpenShoeScene()
    {
        Launch();
        Load(4);
        Engine.Run(1.1f);
        return Object.FindObjectOfType<HighHeelsDecore>();
    }

    /// <summary>
    /// Two separate gates: Clickable reads the tk2dButton, which locking turns off, while Collides
    /// reads the BoxCollider, which scrolling turns off for rows out of view.
    /// </summary>
    static bool Clickable(string name) { return Find(name).GetComponent<tk2dButton>().enabled; }
    static bool Collides(GameObject go) { return go.GetComponent<BoxCollider>().enabled; }

    [Fact]
    public void J16_CategoriesFillTheSlotsItemsDressTheShoeLocksOpenThePopupAndNextKeepsTheFeet()
    {
        HighHeelsDecore shoe = OpenShoeScene();
        // Only the first row of three categories collides at the start.
        Assert.Equal(new[] { true, true, true, false, false, false }, shoe.MainCategortyButtons.Select(Collides));

        Engine.Click(Find("cat1"));
        Engine.Run(1.1f);
        for (int i = 1; i <= 6; i++)
        {
            Assert.Equal(shoe.dressUpCollection.GetSpriteIdByName("highHeel_icon" + i), Find("obj" + i).GetComponent<tk2dSprite>().spriteId);
            Assert.Equal(i <= 3, Clickable("obj" + i));
            // cat1 leaves the first three items open; slots 4 to 6 keep their buttons off and show
            // their locks.
            Assert.Equal(i > 3, shoe.lockItems[i - 1].activeSelf);
        }
        // A locked item changes nothing, so the sandal stays sandal1.
        Engine.Click(Find("obj5"));
        Assert.Equal(GameManager.Sandal.sandal1, GameManager.currentSandalType);
        Engine.Click(Find("obj2"));
        Assert.Equal(shoe.dressUpCollection.GetSpriteIdByName("highHeel2"), Find("sandal").GetComponent<tk2dSprite>().spriteId);
        // Category 1 uses particle index 2, and that effect's child system must be playing.
        Assert.True(shoe.Particles[2].activeSelf && shoe.Particles[2].transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
        Assert.True(SoundController.Instance.TaskSound.isPlaying);
        Engine.Run(1.1f);
        AssertAt(2.35f, 2f, shoe.nextButton);

        // lock4 is in the second row, which does not collide before scrolling, so this click
        // leaves the popup at its resting y of -6.84.
        Engine.Click(Find("lock4"));
        Engine.Run(1.1f);
        AssertAt(0.1f, -6.84f, shoe.UnlockAllItems_PopUp);
        Engine.Click(Find("SubUp"));
        Engine.Run(0.3f);
        // One scroll moves the item content up by 4.5 and takes the first row out of collision, so
        // lock4 now opens the popup at y -0.4.
        Assert.Equal(4.5f, shoe.ScrollableContens[1].transform.localPosition.y, 3);
        Assert.False(Collides(Find("obj1")));
        Engine.Click(Find("lock4"));
        Engine.Run(1.1f);
        AssertAt(0.1f, -0.4f, shoe.UnlockAllItems_PopUp);
        Engine.Click(Find("Cancel"));
        Engine.Run(1.1f);
        AssertAt(0.1f, -6.84f, shoe.UnlockAllItems_PopUp);

        Engine.Click(Find("MainUp"));
        Engine.Run(0.3f);
        // Scrolling the categories swaps which three buttons collide and moves their content up by
        // 4.5, like the item list.
        Assert.Equal(new[] { false, false, false, true, true, true }, shoe.MainCategortyButtons.Select(Collides));
        Assert.Equal(4.5f, shoe.ScrollableContens[0].transform.localPosition.y, 3);

        Engine.Click(Find("Next"));
        Engine.Run(2.1f);
        // After 2.1 s scene 5 is active; the feet survive the change while the ShoeScene object
        // does not.
        Assert.Equal(5, ActiveScene);
        Assert.NotNull(Find("CharacterFoot"));
        Assert.Null(Find("ShoeScene"));
    }

    [Fact]
    public void HomeGoesBackToTheMainMenu()
    {
        OpenShoeScene();
        Engine.Click(Find("Home"));
        Engine.Step();
        Assert.Equal(1, ActiveScene);
    }

    [Fact]
    public void EachCategoryDressesItsOwnPartWithItsOwnIcons()
    {
        HighHeelsDecore shoe = OpenShoeScene();
        // particles[c-1] is the effect index category c should turn on; it is switched off first
        // so that activeSelf afterwards proves the click turned it on.
        int[] particles = { 2, 4, 3, 1, 2, 0 };
        string[] parts = { "sandal", "base", "heelDecore", "heel", "heelDesign", "heelAcceessorie" };
        for (int category = 1; category <= 6; category++)
        {
            // cat4 to cat6 only collide after the category list is scrolled up once.
            if (category == 4) Engine.Click(Find("MainUp"));
            Engine.Click(Find("cat" + category));
            // The sixth slot must carry the category's icon 6, e.g. baseIcon6 for cat2.
            Assert.Equal(shoe.dressUpCollection.GetSpriteIdByName(ShoeScene.Icons[category - 1] + "6"), Find("obj6").GetComponent<tk2dSprite>().spriteId);
            shoe.Particles[particles[category - 1]].SetActive(false);
            Engine.Click(Find("obj3"));
            // Item 3 dresses the category's own part: for category 4, the heel part gets heel3.
            Assert.Equal(shoe.dressUpCollection.GetSpriteIdByName(ShoeScene.PartSprites[category - 1] + "3"), Find(parts[category - 1]).GetComponent<tk2dSprite>().spriteId);
            Assert.True(shoe.Particles[particles[category - 1]].activeSelf);
        }
    }

    [Fact]
    public void AnItemUnlockedOneByOneOrAllAtOnceIsClickable()
    {
        HighHeelsDecore shoe = OpenShoeScene();
        // Unlocks category 2, item 5 only, so obj5 opens, obj4 stays locked and lock5 hides.
        GameManager.instance.unlockedItem(GameManager.GameScenes.highHeelsDecore, 2, 5);
        Engine.Click(Find("cat2"));
        Assert.True(Clickable("obj5"));
        Assert.False(Clickable("obj4"));
        Assert.False(shoe.lockItems[4].activeSelf);
        // After unlocking everything, reopening any category shows all six items clickable and no
        // locks.
        GameManager.instance.UnlockAllItems();
        Engine.Click(Find("cat3"));
        Assert.True(Enumerable.Range(1, 6).All(i => Clickable("obj" + i)));
        Assert.True(shoe.lockItems.All(l => !l.activeSelf));
    }

    [Fact]
    public void ScrollingTheItemsDownMakesTheFirstRowClickableAgain()
    {
        HighHeelsDecore shoe = OpenShoeScene();
        Engine.Click(Find("cat1"));
        Engine.Run(1.1f);
        Assert.False(Collides(shoe.lockItems[3]));
        Engine.Click(Find("SubUp"));
        // After SubUp the second row collides, and SubUp itself is disabled.
        Assert.True(Collides(shoe.lockItems[3]));
        Assert.False(Clickable("SubUp"));
        Engine.Click(Find("SubDown"));
        Engine.Run(0.3f);
        // SubDown brings the content back to y 0 with the first row colliding again.
        Assert.Equal(0f, shoe.ScrollableContens[1].transform.localPosition.y, 3);
        Assert.True(Collides(Find("obj1")));
        Assert.False(Collides(shoe.lockItems[3]));
        Engine.Click(Find("MainUp"));
        // MainUp followed at once by MainDown restores the first-row pattern without waiting.
        Engine.Click(Find("MainDown"));
        Assert.Equal(new[] { true, true, true, false, false, false }, shoe.MainCategortyButtons.Select(Collides));
    }
}
