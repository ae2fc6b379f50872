/*
 * Tests GameManager's stored state: the default unlocks on first launch, what a new instance reads
 * back after the first is destroyed, that only the shoe scene keeps items, and that a second
 * instance does not replace the first.
 */
using UnityEngine;
using Xunit;

public class StateTests : GameTest
{
    static GameManager Start()
    {
        // Returns GameManager.instance rather than the added component, so a second call can show
        // which instance is in charge.
        new GameObject("GameManager").AddComponent<GameManager>();
        return GameManager.instance;
    }

    [Fact]
    public void J2_FirstLaunchUnlocksTheFirstThreeItemsOfEachCategoryAndLaterLaunchesKeepTheSave()
    {
        GameManager game = Start();
        // There are 6 categories of 6 items: items 1 to 3 start unlocked and items 4 to 6 start
        // locked.
        for (int category = 1; category <= 6; category++)
            for (int item = 1; item <= 6; item++)
                Assert.Equal(item <= 3, game.isItemUnlocked(GameManager.GameScenes.highHeelsDecore, category, item));
        Assert.False(game.isAllItemsUnlocked() || game.isAdsRemoved());
        game.RemoveAllAds();
        game.unlockedItem(GameManager.GameScenes.highHeelsDecore, 2, 5);

        Object.Destroy(game.gameObject);
        // Object.Destroy takes effect at the end of the frame, so one step is needed before a
        // fresh instance reads the saved state.
        Engine.Step();
        game = Start();
        Assert.True(game.isAdsRemoved());
        Assert.False(game.isAllItemsUnlocked());
        Assert.True(game.isItemUnlocked(GameManager.GameScenes.highHeelsDecore, 2, 5));
        game.UnlockAllItems();
        Assert.True(game.isAllItemsUnlocked());
    }

    [Fact]
    public void ItemsAreOnlyKeptForTheShoeScene()
    {
        GameManager game = Start();
        game.unlockedItem(GameManager.GameScenes.spa, 1, 6);
        // Unlocking in the spa scene stores nothing: spa item 1 still reads as locked, and the
        // same category and item in the shoe scene stay locked.
        Assert.False(game.isItemUnlocked(GameManager.GameScenes.spa, 1, 1));
        Assert.False(game.isItemUnlocked(GameManager.GameScenes.highHeelsDecore, 1, 6));
    }

    [Fact]
    public void ASecondGameManagerLeavesTheFirstInCharge()
    {
        GameManager first = Start();
        Assert.Same(first, Start());
    }
}
