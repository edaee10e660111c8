/*
 * Plays through the waking scenes. First a sleeper is dragged until it wakes and walks out through
 * a door. Then, in the final stretch, the camera and a drag lethargy respond to where the figure's
 * body is. The fields camera, body and controller are set by LayFinalStretch and read by PlaceBody
 * and the asserts, so LayFinalStretch must run first.
 */
using UnityEngine;
using Xunit;

public class WakeTests : GameTest
{
    [Fact]
    public void SleeperWakesAndLeaves()
    {
        LayCamera();
        LayAudio("hoverStir", "stir");
        Make("Transitioner").Lay<SceneTransitioner>();
        var instructions = Make("Instructions").Lay<TextMesh>();
        LayTimer(instructions);
        var parent = Make("Sleeper");
        var body = parent.Lay<Rigidbody2D>();
        var animator = parent.Lay<Animator>();
        var sleepies = Make("Sleepies", parent);
        sleepies.transform.localScale = new Vector3(2, 2, 2);
        var snore = sleepies.Lay<AudioSource>();
        var figure = Make("Figure", parent);
        figure.Lay<Collider2D>();
        // Two stirs wake the sleeper. Each stir shrinks Sleepies and lowers the snore.
        figure.Lay<WakeDragable>(new { ParentRigidbody = body, LeaveText = "Leave.", Sleepies = sleepies.transform, StirsUntilWoken = 2 });
        var door = Make("Door", x: 6);
        door.Lay<Collider2D>(new { isTrigger = true });
        door.Lay<Leave>();

        MoveMouse(0, 0);
        Press(true);
        // Dragging the cursor 2 to the right moves the sleeping figure only 0.5 in local x.
        MoveMouse(2, 1);
        Assert.Equal(0.5f, figure.transform.localPosition.x, 3);
        Press(false);
        // On release the figure returns to x 0. After the first of two stirs, Sleepies has gone
        // from scale 2 to 1 and the snore is at half volume.
        Assert.Equal((0f, 1f, 0.5f), (figure.transform.localPosition.x, sleepies.transform.localScale.x, snore.volume));
        Assert.False(animator.GetBool("Awake"));

        MoveMouse(0, 0);
        Press(true);
        MoveMouse(2, 1);
        Press(false);
        // The second stir sets Awake, puts the leave text into the instructions and takes Sleepies
        // and the snore to zero.
        Assert.True(animator.GetBool("Awake"));
        Assert.Equal(("Leave.", 0f, 0f), (instructions.text, sleepies.transform.localScale.x, snore.volume));
        // Awaken is called directly on a WakeDragableParent laid now, and it turns the Animator
        // off.
        parent.Lay<WakeDragableParent>().Awaken();
        Assert.False(animator.enabled);

        MoveMouse(0, 0);
        Press(true);
        // Once awake, dragging right pushes the body. Over 3 seconds it reaches the door at x 6,
        // which loads scene 1.
        MoveMouse(9, 0);
        Assert.True(body.velocity.x > 0);
        Run(3);
        Assert.Equal(new[] { 1 }, Loaded);
    }

    Camera camera;
    Rigidbody2D body;
    FinalClusterController controller;

    void LayFinalStretch()
    {
        camera = LayCamera();
        LayAudio("hoverStir", "stir");
        body = Make("Body").Lay<Rigidbody2D>();
        var figure = Make("Figure", body.gameObject);
        figure.Lay<Collider2D>();
        controller = figure.Lay<FinalClusterController>(new { ParentRigidbody = body, Pivot = Make("Pivot") });
    }

    /// <summary>
    /// Sets the body's x and then runs frames, so the camera and controller react to that position.
    /// </summary>
    void PlaceBody(float x, float seconds)
    {
        body.transform.position = new Vector3(x, 0, 0);
        Run(seconds);
    }

    [Fact]
    public void FinalStretchSapsTheFigure()
    {
        LayFinalStretch();
        UnityPlayer.RunFrame(FrameTime);
        MoveMouse(0, 0);
        Press(true);
        MoveMouse(-3, 0);
        Assert.True(body.velocity.x < 0);
        Press(false);

        PlaceBody(10, 0.1f);
        // At x 10 the camera stays at x 0 with size 5. At x -6 it moves to x -10 with size 10.
        Assert.Equal((0f, 5f), (camera.transform.position.x, camera.orthographicSize));
        PlaceBody(-6, 0.1f);
        Assert.Equal((-10f, 10f), (camera.transform.position.x, camera.orthographicSize));

        // Far to the left, Lethargy rises above 1 and the camera rolls. Moving back to x -20
        // lowers both.
        PlaceBody(-30, 1);
        float sapped = controller.Lethargy, roll = camera.transform.rotation.eulerAngles.z;
        Assert.True(sapped > 1);
        Assert.InRange(roll, 0.5f, 20f);
        PlaceBody(-20, 0.5f);
        Assert.True(controller.Lethargy < sapped);
        Assert.True(camera.transform.rotation.eulerAngles.z < roll);

        // After the body has been at x -330, Lethargy no longer changes when it returns to x -20.
        PlaceBody(-330, 0.5f);
        sapped = controller.Lethargy;
        PlaceBody(-20, 0.5f);
        Assert.Equal(sapped, controller.Lethargy);

        // A trigger at x -20, where the body now sits, makes the camera size shrink by 0.5 over
        // the next 0.1 seconds.
        var end = Make("End", x: -20);
        end.Lay<Collider2D>(new { isTrigger = true });
        UnityPlayer.RunFrame(FrameTime);
        float size = camera.orthographicSize;
        Run(0.1f);
        Assert.Equal(size - 0.5f, camera.orthographicSize, 3);
    }

    [Fact]
    public void LeavingTheLastSceneFadesToWhite()
    {
        // Scene 22 is loaded first. Reaching the door then fades the white cover, and no further
        // scene load is recorded.
        LoadScene(22);
        LayFinalStretch();
        var cover = Make("White").Lay<SpriteRenderer>(new { color = new Color(1, 1, 1, 0) });
        Make("Transitioner").Lay<SceneTransitioner>(new { WhiteCover = cover, FadeTime = 2f });
        var door = Make("Door", x: 5);
        door.Lay<Collider2D>(new { isTrigger = true });
        door.Lay<Leave>();
        UnityPlayer.RunFrame(FrameTime);

        // One second with the body at the door is half of the 2-second fade, so the cover's alpha
        // is about 0.5.
        PlaceBody(5, 1);

        Assert.Equal(0.5f, cover.color.a, 1);
        Assert.Equal(new[] { 22 }, Loaded);
    }
}
