/*
 * Checks the sound pieces: effects on the controller play and stop one source at a time, the mute
 * panel flips the music source, the global mute flag and its button images, the sound manager
 * plays clips by index, and a second controller is destroyed.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
    [Fact]
    public void J18_EffectsPlayAndStopMuteFlipsMusicAndButtonsAndClipsPlayByIndex()
    {
        Launch();
        SoundController sounds = SoundController.Instance;
        SoundController.PlaySoundEffect(SoundController.mySounds.ktaskSound);
        Assert.True(sounds.TaskSound.isPlaying);
        Assert.False(sounds.amazing.isPlaying);
        SoundController.StopSoundEffect(SoundController.mySounds.ktaskSound);
        Assert.False(sounds.TaskSound.isPlaying);

        // A sound manager and a mute panel built by hand; the step lets their components start
        // before use.
        GameObject manager = new GameObject("SoundManager");
        SoundManager soundManager = manager.AddComponent<SoundManager>();
        soundManager.clips = new[] { new AudioClip(), new AudioClip() };
        GameObject on = new GameObject("SoundOn"), off = new GameObject("SoundOff");
        new GameObject("image").transform.parent = on.transform;
        new GameObject("image").transform.parent = off.transform;
        GameObject panel = new GameObject("Sound");
        BgSoundController music = panel.AddComponent<BgSoundController>();
        music.SoundButtonOn = on;
        music.SoundButtonOff = off;
        // The object named Mute is wired to OnUnMuteBtnClicked and Unmute to OnMuteBtnClicked; the
        // asserts follow the object names: Mute mutes, Unmute restores.
        Scenes.Button("Mute", panel, "OnUnMuteBtnClicked");
        Scenes.Button("Unmute", panel, "OnMuteBtnClicked");
        Engine.Step();

        SoundManager.PlaySoundWithIndex(1);
        AudioSource source = manager.GetComponent<AudioSource>();
        // Index 1 loads the second clip into the manager's AudioSource and starts it.
        Assert.Same(soundManager.clips[1], source.clip);
        Assert.True(source.isPlaying);

        Engine.Click(Find("Mute"));
        Assert.True(source.mute && GameManager.isMute);
        // While muted the SoundOff image shows and the SoundOn image hides; unmuting reverses
        // both.
        Assert.True(off.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(on.transform.GetChild(0).gameObject.activeSelf);
        Engine.Click(Find("Unmute"));
        Assert.False(source.mute || GameManager.isMute);
        Assert.True(on.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(off.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void EachEffectHasItsOwnSource()
    {
        Launch();
        SoundController s = SoundController.Instance;
        // The array order matches the enum: value i+1 is sources[i], so value 1 plays amazing and
        // 7 plays yeeWithClapping.
        AudioSource[] sources = { s.amazing, s.good, s.thatsGreat1, s.thatsGreat2, s.buttonClick, s.TaskSound, s.yeeWithClapping };
        for (int i = 0; i < sources.Length; i++)
        {
            SoundController.PlaySoundEffect((SoundController.mySounds)(i + 1));
            // Each effect must play alone, with every other source silent.
            for (int j = 0; j < sources.Length; j++) Assert.Equal(j == i, sources[j].isPlaying);
            SoundController.StopSoundEffect((SoundController.mySounds)(i + 1));
            Assert.False(sources[i].isPlaying);
        }
    }

    [Fact]
    public void ASecondSoundControllerIsRemoved()
    {
        Launch();
        GameObject second = new GameObject("SoundController");
        second.AddComponent<SoundController>();
        Engine.Step();
        // Uses == so Unity's destroyed-object equality reports true once the duplicate has been
        // removed on the step.
        Assert.True(second == null);
    }
}
