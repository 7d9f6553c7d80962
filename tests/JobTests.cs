/*
 * Drives Example with the same text lines the console program reads and checks walking, jumping,
 * looking, the door trigger and scene loading against expected numbers. Start builds a fresh scene
 * switching to Level2 and first zeroes all five inputs, because Input and SceneManager are static
 * and keep their values between tests. Near compares vectors by their two-decimal text, so
 * differences that vanish when rounded pass.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests
{
    static readonly Vector3 forward = new Vector3(0, 0, 1);

    static Example Start(params string[] lines)
    {
        Example example = new Example("Level2", false);
        foreach (string line in new[] { "Horizontal 0", "Vertical 0", "Jump 0", "Mouse X 0", "Mouse Y 0" })
            example.Run(line);
        foreach (string line in lines)
            example.Run(line);
        return example;
    }

    static Vector3 Facing(GameObject o) => o.transform.TransformDirection(forward);

    static void Near(Vector3 a, Vector3 b) => Assert.Equal(a.ToString(), b.ToString());

    [Fact]
    public void WalkMovesTheWayTheBodyFacesAtMoveSpeed()
    {
        Example example = Start("Mouse X 1", "frame 10", "step 1", "Vertical 1", "Horizontal 1");
        Transform body = example.player.transform;
        Vector3 start = body.position;
        example.Run("step 50");
        // 50 steps of 0.02 seconds make one second, so with both axes at 1 the body should move 4
        // units forward and 4 units right in its turned frame.
        Near(start + (Facing(example.player) + body.TransformDirection(Vector3.right)) * 4, body.position);
    }

    [Fact]
    public void JumpRisesToJumpHeightOnceAndSteersInTheAirByAirControl()
    {
        Example example = Start("step 1", "Jump 1", "step 1", "Vertical 1", "step 1");
        // One step after the jump with Vertical 1 should move 0.1 × 4 × 0.02 = 0.008 along z.
        Assert.Equal(0.1 * 4 * Time.deltaTime, example.player.transform.position.z, 0.0001);
        example.Run("step 12");
        // Thirteen steps after the jump the height must lie between 1.35 and 1.5; seventeen more
        // must bring it back to y = 0.
        Assert.InRange(example.player.transform.position.y, 1.35f, 1.5f);
        example.Run("step 17");
        Assert.Equal(0, example.player.transform.position.y);
    }

    [Fact]
    public void LookLocksCursorTurnsBodyAndTiltsOnlyTheHeadWithinItsLimit()
    {
        Example example = Start("frame 1");
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
        Near(forward, Facing(example.player));

        example.Run("Mouse Y 1");
        example.Run("frame 100");
        Near(forward, Facing(example.player));
        // Mouse Y leaves the body's facing unchanged and tilts the head until its facing's y
        // equals sin 80°.
        Assert.Equal(Math.Sin(80 * Math.PI / 180), Facing(example.head).y, 0.0001);

        example.Run("Mouse X 1");
        example.Run("frame 5");
        Assert.True(Facing(example.player).x > 0.1);
    }

    [Fact]
    public void EasingTurnsAndTiltsInTheRatioOfTheSensitivities()
    {
        Example example = Start("Mouse X 1", "Mouse Y 1", "frame 10");
        Vector3 body = Facing(example.player);
        // After ten frames with both mouse axes at 1, the body's turn angle over the head's tilt
        // angle must be 70 / 60.
        Assert.Equal(70.0 / 60, Math.Atan2(body.x, body.z) / Math.Asin(Facing(example.head).y), 0.001);
    }

    [Fact]
    public void TriggerFiresOnlyForThePlayer()
    {
        Example example = Start();
        int fired = 0;
        example.door.transform.GetComponent<BindToTrigger>().Event.AddListener(() => fired++);
        example.Run("enter Crate");
        Assert.Equal(0, fired);
        example.Run("enter Player");
        Assert.Equal(1, fired);
    }

    [Fact]
    public void SwitchLeavesOnlyTheLoadedSceneOpen()
    {
        Start("enter Player");
        Assert.Equal(new[] { "Level2" }, SceneManager.openScenes);
    }

    [Fact]
    public void AddLoadsBesideTheOpenScenes()
    {
        Example example = new Example("Level2", true);
        example.Run("enter Player");
        example.Run("enter Player");
        // Each Add keeps the open scenes, so two entries leave "Example" followed by two copies of
        // "Level2".
        Assert.Equal(new[] { "Example", "Level2", "Level2" }, SceneManager.openScenes);
    }
}
