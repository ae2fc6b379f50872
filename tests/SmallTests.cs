/*
 * Checks three small scripts on their own, without loading a scene: the cursor follower, the
 * accessory menu switcher and the foot-care nail polish pieces.
 */
using UnityEngine;
using Xunit;

public class SmallTests : GameTest
{
    [Fact]
    public void J26_FollowsTheCursorsWorldPoint()
    {
        // Camera at (1, 2) and mouse at (3, 4) give the expected world point (4, 6): the asserts
        // expect the camera's x and y added to the mouse position, with z at 0.
        Scenes.Camera().transform.position = new Vector3(1, 2, -10);
        GameObject follower = new GameObject("cursor");
        follower.AddComponent<MoveWithCursor>();
        Engine.MoveMouse(new Vector3(3, 4, 0));
        Engine.Step();
        AssertAt(4, 6, follower);
        Assert.Equal(0, follower.transform.position.z);
        // The script exposes the follower through a static field, and SyncWithCursor returns the
        // same point.
        Assert.Same(follower, MoveWithCursor.moveWithCursor);
        Vector3 point = Utilitiesss.SyncWithCursor();
        Assert.Equal(4, point.x);
        Assert.Equal(6, point.y);
    }

    [Fact]
    public void J27_OnlyTheChosenAccessoryMenuIsActive()
    {
        ShoeSceneUIManager ui = new GameObject("ui").AddComponent<ShoeSceneUIManager>();
        ui.menuShoeAccessoriesAll = new[] { new GameObject("a"), new GameObject("b"), new GameObject("c") };
        // Index 1 turns on only menu b and turns off the others; a later call with 0 switches back
        // to a.
        ui.SetEnableThisGameObject(1);
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(ui.menuShoeAccessoriesAll, m => m.activeSelf));
        ui.SetEnableThisGameObject(0);
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(ui.menuShoeAccessoriesAll, m => m.activeSelf));
    }

    [Fact]
    public void J28_NailPolishRemovalRaisesItsEventAndTheNailGroupHidesWhenNoNailIsLeft()
    {
        FootCareSceneManager footCare = new GameObject("footCare").AddComponent<FootCareSceneManager>();
        int raised = 0;
        // The listener counts how often the completion event fires when reached through the static
        // instance.
        footCare.eventNailPolishRemoved.AddListener(() => raised++);
        FootCareSceneManager.instance.NailPolishRemovalComplete();
        Assert.Equal(1, raised);

        GameObject group = new GameObject("nails");
        NailPolishManager nails = group.AddComponent<NailPolishManager>();
        nails._allNails = new[] { new GameObject("n1"), new GameObject("n2") };
        nails._allNails[0].SetActive(false);
        // With one of two nails still active the group stays active after two steps; it hides only
        // once both nails are inactive.
        Engine.Step(2);
        Assert.True(group.activeSelf);
        nails._allNails[1].SetActive(false);
        Engine.Step();
        Assert.False(group.activeSelf);
    }
}
