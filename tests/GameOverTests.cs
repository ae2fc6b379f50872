/*
 * Plays scene 5 end to end, with a persistent CharacterFoot object created first as scene 4 would
 * leave it, and checks the counter log, the screenshot sequence and the timed return to the main
 * menu.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
    [Fact]
    public void J17_GameOverCountsItsAdTakesAScreenshotAndGoesHome()
    {
        Launch();
        Object.DontDestroyOnLoad(new GameObject("CharacterFoot"));
        Load(5);
        Engine.Step();
        Assert.True(Logged("Norrobex gameOverValue: 1"));
        GameObject ui = Find("UIElements"), particles = Find("particles");

        Engine.Click(Find("ScreenShot"));
        Assert.False(ui.activeSelf);
        Assert.True(Logged("Success : Screenshot saved to the album"));
        // The screenshot hides UIElements at once; the asserts expect the sound and both particle
        // systems running by 2.45 s and the UI back only one second later.
        Engine.Run(2.45f);
        Assert.True(SoundController.Instance.yeeWithClapping.isPlaying);
        Assert.True(particles.GetComponent<ParticleSystem>().isPlaying && particles.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
        Assert.False(ui.activeSelf);
        Engine.Run(1);
        Assert.True(ui.activeSelf);

        GameObject camera = Find("tk2dCamera");
        Engine.Click(Find("Home"));
        // After the Home click the feet are gone by 0.65 s, the camera sits at x 9.5 by 1.05 s
        // while scene 5 is still active, and scene 1 is active by 1.3 s.
        Engine.Run(0.65f);
        Assert.Null(Find("CharacterFoot"));
        Engine.Run(0.4f);
        AssertAt(9.5f, 0, camera);
        Assert.Equal(5, ActiveScene);
        Engine.Run(0.25f);
        Assert.Equal(1, ActiveScene);
    }
}
