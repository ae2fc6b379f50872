/*
 * Drives in-app purchases through the Purchaser and the game's menus: a store that refuses
 * payments leaves everything locked, one that pays saves the unlocks, and the purchase screens
 * then swap their buy objects for owned ones. Calls made before the store is ready, or with
 * unknown product ids, are rejected with log messages.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaseTests : GameTest
{
    const string UnlockAll = "com.highheels.shoedesignmakeover.unlockall";

    [Fact]
    public void J4_UnpaidUnlocksNothingPaidIsSavedAndTheNextClickShowsItOwned()
    {
        Launch();
        MainMenu menu = Object.FindObjectOfType<MainMenu>();
        Engine.Click(Find("UnlockAll"));
        Engine.Click(Find("RemoveAds"));
        // The failure logs are checked only after a step, since the asserts rely on the outcome of
        // a click arriving by then.
        Engine.Step();
        Assert.True(Logged("OnPurchaseFailed: FAIL. Product: '" + UnlockAll + "'"));
        Assert.True(Logged("OnPurchaseFailed: FAIL. Product: 'com.highheels.shoedesignmakeover.removeads'"));
        Assert.False(GameManager.instance.isAllItemsUnlocked() || GameManager.instance.isAdsRemoved());

        // From here the store completes purchases instead of failing them.
        UnityPurchasing.PaysPurchases = true;
        Engine.Click(Find("UnlockAll"));
        Engine.Click(Find("RemoveAds"));
        Engine.Step();
        Assert.True(GameManager.instance.isAllItemsUnlocked() && GameManager.instance.isAdsRemoved());
        Assert.True(menu.IAPObjects[0].activeSelf && menu.IAPObjects[1].activeSelf);
        Engine.Click(Find("UnlockAll"));
        Engine.Click(Find("RemoveAds"));
        // IAPObjects order is BuyUnlockAll, BuyRemoveAds, OwnedUnlockAll, OwnedRemoveAds, so
        // clicking again once both are owned hides both buy objects and shows both owned ones.
        Assert.Equal(new[] { false, false, true, true }, menu.IAPObjects.Select(o => o.activeSelf));
    }

    [Fact]
    public void AnUnlockAllPaidInTheShoeSceneOpensItsLockedSlots()
    {
        Launch();
        Load(4);
        HighHeelsDecore shoe = Object.FindObjectOfType<HighHeelsDecore>();
        // Category 2 is picked so that slot 6 shows a lock before paying.
        Engine.Click(Find("cat2"));
        Engine.Click(Find("UnlockAll"));
        Engine.Step();
        Assert.True(shoe.lockItems[5].activeSelf);
        UnityPurchasing.PaysPurchases = true;
        Engine.Click(Find("UnlockAll"));
        Engine.Step();
        Assert.True(shoe.lockItems.All(l => !l.activeSelf));
        Assert.True(Find("obj6").GetComponent<tk2dButton>().enabled);
        Engine.Click(Find("UnlockAll"));
        Engine.Click(Find("RemoveAds"));
        // RemoveAds was clicked with no step after it, so only unlock-all shows as owned, giving
        // false, true, true, false.
        Assert.Equal(new[] { false, true, true, false }, shoe.IAPObjects.Select(o => o.activeSelf));
    }

    [Fact]
    public void UnknownProductsAndAStoreNotYetInitializedBuyNothing()
    {
        // Only the splash is created and no time passes, so the store has not initialized when the
        // buy and restore calls come in.
        Scenes.Splash();
        Purchaser.instance.BuyProductID(UnlockAll);
        Purchaser.instance.RestorePurchases();
        Assert.True(Logged("BuyProductID FAIL. Not initialized."));
        Assert.True(Logged("RestorePurchases FAIL. Not initialized."));
        // After a step, the rejected calls have started no purchase.
        Engine.Step();
        Assert.False(Logged("Purchasing product"));

        // By now the store answers, so the failures below come from the product check rather than
        // from initialization.
        UnityPurchasing.PaysPurchases = true;
        Purchaser.instance.BuyProductID("com.highheels.shoedesignmakeover.unknown");
        Assert.True(Logged("BuyProductID: FAIL. Not purchasing product"));
        Purchaser.instance.BuyConsumable();
        Engine.Step();
        Assert.True(Logged("ProcessPurchase: FAIL. Unrecognized product: 'consumable'"));
        Assert.False(GameManager.instance.isAllItemsUnlocked() || GameManager.instance.isAdsRemoved());

        Purchaser.instance.RestorePurchases();
        // Restore is reported unsupported when the current platform is Android.
        Assert.True(Logged("RestorePurchases FAIL. Not supported on this platform. Current = Android"));
    }
}
