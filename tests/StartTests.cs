/*
 * Checks start-up: the splash scene's server read, logs and timed switch to the main menu, the
 * main menu's buttons and purchase popup, and how mode selection picks the scene to load.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void J1_SplashReadsTheServerSetsTheAdsAndOpensTheMainMenuAfterTwoSeconds()
    {
        Scenes.Splash();
        // At 1.9 s the scene is still 0 and by 2.1 s it is 1, so the switch must fall between the
        // two.
        Engine.Run(1.9f);
        Assert.True(Server.instance.HasServerData);
        Assert.True(Logged("Norrobex - launchCounter: 2"));
        Assert.True(Logged("OnInitialized: PASS"));
        Assert.Equal(0, ActiveScene);
        Engine.Run(0.2f);
        Assert.Equal(1, ActiveScene);
        // The singletons must still exist after the scene change.
        Assert.True(GameManager.instance && SoundController.Instance && ApplovinChartboostScript._instance && Server.instance);
        Assert.True(Logged("Norrobex launchValue: 1"));
    }

    [Fact]
    public void J3_MainMenuPlaysRatesOpensMoreGamesAndSlidesThePurchasePopup()
    {
        Launch();
        Engine.Click(Find("RateUs"));
        Assert.Equal("https://play.google.com/store/apps/details?id=com.highheels.shoedesignmakeover", Application.openedURL);
        Engine.Click(Find("MoreGames"));
        Assert.Equal("https://play.google.com/store/apps/developer?id=YOUR_DEVELOPER_ID", Application.openedURL);
        GameObject popup = Find("UnlockAllItems_PopUp");
        Engine.Click(Find("IAPButton"));
        Engine.Run(1.1f);
        // The popup slides from y 6 to y 0 and back, taking up to 1.1 s each way.
        AssertAt(0.3f, 0f, popup);
        Engine.Click(Find("Cancel"));
        Engine.Run(1.1f);
        AssertAt(0.3f, 6f, popup);
        Engine.Click(Find("Play"));
        Engine.Step();
        Assert.Equal(2, ActiveScene);
        // Reaching mode selection through Play leaves both mode flags false.
        Assert.False(GameManager.instance.SpaMakeover_ModeSelection || GameManager.instance.HighHeelsDecoration_ModeSelection);
    }

    [Theory]
    [InlineData("Mode1", 3)]
    [InlineData("Mode2", 4)]
    public void J5_ModeSelectionLoadsTheChosenMode(string button, int scene)
    {
        Launch();
        Load(2);
        Engine.Click(Find(button));
        Engine.Step();
        Assert.Equal(scene, ActiveScene);
    }
}
