/*
 * Runs the game's effect scripts and the iTween stub over game time and checks the transforms they
 * leave. Each effect gets a fresh object from Effect. Engine.Step and Engine.Run then advance
 * frames or seconds before values are compared with AssertAt or to three decimals. Inspector
 * tweens are given an amount and a time and count their start and complete events in two-slot
 * arrays.
 */
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest
{
    static T Effect<T>(string name = "effect") where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    static T Tween<T>(Vector3 amount, float time, int[] events) where T : iTweenBase
    {
        T tween = Effect<T>();
        tween.amount = amount;
        tween.time = time;
        tween.makeEventHandle = true;
        tween.onStartEvent.AddListener(() => events[0]++);
        tween.onCompleteEvent.AddListener(() => events[1]++);
        return tween;
    }

    [Fact]
    public void J25_InspectorTweensReachTheirAmountAndRaiseTheirEvents()
    {
        int[] moved = new int[2], turned = new int[2], scaled = new int[2];
        iTweenMoveTo move = Tween<iTweenMoveTo>(new Vector3(2, 1, 0), 1, moved);
        iTweenRotateTo rotate = Tween<iTweenRotateTo>(new Vector3(0, 0, 90), 0.5f, turned);
        iTweenScaleTo scale = Tween<iTweenScaleTo>(new Vector3(2, 2, 2), 0.5f, scaled);
        iTweenMoveFrom moveFrom = Effect<iTweenMoveFrom>();
        moveFrom.amount = new Vector3(-4, 0, 0);
        moveFrom.time = 1;
        // After one frame the tweens have started but none has finished. The move-from object
        // already stands at its amount, (-4, 0), from where it travels back to its start.
        Engine.Step();
        Assert.Equal(new[] { 1, 0 }, moved);
        AssertAt(-4, 0, moveFrom.gameObject);
        // Halfway through the one-second tweens, move is at half of (0, 0) to (2, 1), so (1, 0.5),
        // and move-from at half of -4 to 0, so -2. The half-second rotate and scale are done and
        // have completed once.
        Engine.Run(0.5f);
        AssertAt(1, 0.5f, move.gameObject);
        AssertAt(-2, 0, moveFrom.gameObject);
        Assert.Equal(90, rotate.transform.rotation.eulerAngles.z, 3);
        Assert.Equal(new[] { 1, 1 }, turned);
        Assert.Equal(2, scale.transform.localScale.y, 3);
        Assert.Equal(new[] { 1, 1 }, scaled);
        // 0.55 s more puts the one-second tweens past their end, so they sit exactly on it, and
        // move has completed once.
        Engine.Run(0.55f);
        AssertAt(2, 1, move.gameObject);
        AssertAt(0, 0, moveFrom.gameObject);
        Assert.Equal(new[] { 1, 1 }, moved);
    }

    [Fact]
    public void ScaleEffectGrowsHoldsShrinksAndEndsInactive()
    {
        ScaleEffect effect = Effect<ScaleEffect>();
        Engine.Step();
        Assert.Equal(0, effect.transform.localScale.x);
        // Grows from 0 to a quarter in about a second while z stays 1, holds that size, then
        // shrinks back to 0 and deactivates its object.
        Engine.Run(1.05f);
        Assert.Equal(0.25f, effect.transform.localScale.x, 3);
        Assert.Equal(1, effect.transform.localScale.z);
        Engine.Run(1.9f);
        Assert.Equal(0.25f, effect.transform.localScale.y, 3);
        Assert.True(effect.gameObject.activeSelf);
        Engine.Run(1);
        Assert.Equal(0, effect.transform.localScale.x, 3);
        Assert.False(effect.gameObject.activeSelf);
    }

    [Fact]
    public void LoopingEffectsKeepMovingAndNeverComplete()
    {
        DownArrowEffect arrow = Effect<DownArrowEffect>();
        arrow.transform.position = new Vector3(1, 1, 3);
        ArrowEffect pulse = Effect<ArrowEffect>();
        ButtonEffect swing = Effect<ButtonEffect>();
        Rotation spin = Effect<Rotation>();
        RotatingIconEffect rock = Effect<RotatingIconEffect>();
        ScaleBtnEffect grow = Effect<ScaleBtnEffect>();
        Engine.Step();
        Engine.Run(0.2f);
        Assert.Equal(0.98f, pulse.transform.localScale.x, 3);
        Assert.Equal(1, pulse.transform.localScale.y);
        Engine.Run(0.3f);
        // The arrow has gone down by 0.2 and to z 0 within half a second, and it is back at y 1
        // after a full one.
        Assert.Equal(0.8f, arrow.transform.position.y, 3);
        Assert.Equal(0, arrow.transform.position.z, 3);
        // 5 - 1550 * 0.5 gives -770; the stub Quaternion keeps that angle unwrapped instead of
        // folding it into 0 to 360.
        Assert.Equal(5 - 1550 * 0.5f, spin.transform.rotation.eulerAngles.z, 0);
        Assert.Equal(1.05f, grow.transform.localScale.x, 3);
        Assert.Equal(1, grow.transform.localScale.z);
        Engine.Run(0.5f);
        Assert.Equal(1, arrow.transform.position.y, 3);
        Assert.Equal(5 + 45, swing.transform.rotation.eulerAngles.z, 1);
        Assert.Equal(1.1f, grow.transform.localScale.y, 3);
        // After twenty more seconds each looping effect still has its iTween, because a looping
        // tween never completes and so is never destroyed.
        Engine.Run(20);
        foreach (Component effect in new Component[] { arrow, pulse, swing, spin, rock, grow })
            Assert.NotNull(effect.GetComponent<iTween>());
    }

    [Fact]
    public void BlinkEffectHidesAndShowsItsSprite()
    {
        tk2dSprite sprite = Effect<tk2dSprite>();
        sprite.gameObject.AddComponent<BlinkEffect>();
        Engine.Step();
        Assert.Equal(0, sprite.color.a);
        bool shown = false, hiddenAgain = false;
        // Within 240 frames the alpha has to reach 1 and later fall back to 0.
        for (int i = 0; i < 240; i++)
        {
            Engine.Step();
            shown |= sprite.color.a == 1;
            hiddenAgain |= shown && sprite.color.a == 0;
        }
        Assert.True(shown && hiddenAgain);
    }

    [Fact]
    public void ANewTweenOfTheSameKindReplacesTheRunningOneAndStopEndsThemAll()
    {
        GameObject go = new GameObject("go");
        iTween.MoveTo(go, iTween.Hash("x", 10, "time", 1, "oncomplete", "Missing"));
        iTween.ScaleTo(go, iTween.Hash("scale", new Vector3(3, 3, 3), "time", 1));
        // This MoveTo ends the first one before it has moved and without its oncomplete, so
        // "Missing" is never sent. The ScaleTo, of another kind, keeps running. The new tween
        // waits out its 0.5 s delay, so the object is still at the origin.
        iTween.MoveTo(go, iTween.Hash("y", 5.0, "time", 1, "delay", 0.5f));
        Engine.Run(0.5f);
        AssertAt(0, 0, go);
        Engine.Run(1.05f);
        AssertAt(0, 5, go);
        // At speed 45 the turn to 90 takes 90 / 45 = 2 s. Stop after 1 s leaves z at 45 and
        // removes the tween, so two more seconds change nothing.
        iTween.RotateTo(go, iTween.Hash("z", 90f, "speed", 45f));
        Engine.Run(1);
        iTween.Stop(go);
        Engine.Run(2);
        Assert.Equal(45, go.transform.rotation.eulerAngles.z, 0);
        Assert.Null(go.GetComponent<iTween>());
    }
}
