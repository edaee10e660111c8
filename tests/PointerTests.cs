/*
 * Checks the mouse-driven components: button tinting and click functions, and dragging with its
 * sounds. It also covers a pen whose following is slowed by a lethargy value that a nearby weight
 * raises, and the lap reset when the pen hits a wall or leaves the track. Each test lays its own
 * objects, steps frames through MoveMouse, Press and Run, and asserts on colours, positions,
 * velocities and sound state.
 */
using UnityEngine;
using Xunit;

public class PointerTests : GameTest
{
    /// <summary>
    /// A click function that only counts calls, so the test can tell how many clicks Clickable
    /// passed on.
    /// </summary>
    class CountClicks : ClickFunction
    {
        public int Count;
        public override void PerformFunction() => Count++;
    }

    [Fact]
    public void ButtonTintsAndClicks()
    {
        LayCamera();
        var button = Make("Button");
        button.Lay<Collider2D>();
        var sprite = Make("Sprite", button).Lay<SpriteRenderer>();
        var clicks = button.Lay<CountClicks>();
        button.Lay<Clickable>();

        // Hovering over the collider at the origin tints the child sprite gray. Pressing darkens
        // it to black and fires once, and releasing returns it to gray.
        MoveMouse(0, 0);
        Assert.Equal(Color.gray, sprite.color);
        Press(true);
        Assert.Equal((Color.black, 1), (sprite.color, clicks.Count));
        Press(false);
        Assert.Equal(Color.gray, sprite.color);
        // Releasing after the cursor has left the button restores white rather than gray.
        Press(true);
        MoveMouse(5, 0);
        Press(false);
        Assert.Equal(Color.white, sprite.color);
    }

    [Fact]
    public void PenFollowsTheCursor()
    {
        LayCamera();
        LayAudio("hover", "click");
        var pen = Make("Pen", x: 1, y: 1);
        // A 2 by 2 box centred on (1, 1), so the hover point (1.5, 1.5) lies inside it.
        pen.Lay<Collider2D>(new { size = new Vector2(2, 2) });
        pen.Lay<Dragable>(new { HoverSound = "hover", ClickSound = "click" });

        MoveMouse(1.5f, 1.5f);
        Press(true);
        Assert.Equal((true, true), (Sound("hover").isPlaying, Sound("click").isPlaying));
        // The grab offset is kept: the cursor moves by (2, 1) from (1.5, 1.5), so the pen moves
        // from (1, 1) to (3, 2) and z stays 0.
        MoveMouse(3.5f, 2.5f);
        Assert.Equal(3, pen.transform.position.x, 3);
        Assert.Equal(2, pen.transform.position.y, 3);
        Assert.Equal(0, pen.transform.position.z);
        Press(false);
        Assert.False(Sound("click").isPlaying);
    }

    [Fact]
    public void LaggingPenIsSlowedNearTheWeight()
    {
        LayCamera();
        LayAudio();
        var body = Make("Pen").Lay<Rigidbody2D>();
        var tip = Make("Tip", body.gameObject);
        tip.Lay<Collider2D>();
        var pen = tip.Lay<Lagable>(new { ParentRigidbody = body, Lethargy = 0.5f });
        var weight = Make("Weight");
        weight.Lay<IfPenNearUpLethargy>();

        // Over 25 frames with the weight at the origin, Lethargy rises from 0.5 into the range 0.7
        // to 1.
        Run(0.5f);
        float raised = pen.Lethargy;
        Assert.InRange(raised, 0.7f, 1f);
        // Moving the weight 50 units away makes Lethargy fall again within 5 frames.
        weight.transform.position = new Vector3(50, 0, 0);
        Run(0.1f);
        Assert.True(pen.Lethargy < raised);

        weight.SetActive(false);
        MoveMouse(0, 0);
        Press(true);
        MoveMouse(4, 3);
        // A zero-length frame lets velocity be read without moving the body further. Each velocity
        // component is the body-to-cursor offset divided by Lethargy.
        UnityPlayer.RunFrame(0);
        Assert.Equal((4 - body.transform.position.x) / pen.Lethargy, body.velocity.x, 3);
        Assert.Equal((3 - body.transform.position.y) / pen.Lethargy, body.velocity.y, 3);

        // The follower starts at z 5 and must copy the tip's x and y while keeping that z.
        var follower = Make("Follower");
        follower.transform.localPosition = new Vector3(0, 0, 5);
        follower.Lay<FindAndFollowPen>();
        Run(0.1f);
        UnityPlayer.RunFrame(0);
        Assert.Equal((tip.transform.position.x, tip.transform.position.y, 5f), (follower.transform.position.x, follower.transform.position.y, follower.transform.position.z));
        // With the weight inactive, Lethargy is back to the 0.5 it was laid with.
        Assert.Equal(0.5f, pen.Lethargy);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void LapStartsAgain(bool enterWall)
    {
        // The pen starts at x 1. In both cases it must end back there with zero x velocity.
        var pen = Make("Pen", x: 1);
        pen.Lay<Collider2D>();
        var body = pen.Lay<Rigidbody2D>();
        Make("Lap").Lay<LapManager>(new { Pen = body });
        if (enterWall)
        {
            var wall = Make("Wall", x: 4);
            wall.Lay<Collider2D>(new { isTrigger = true });
            wall.Lay<DontEnter>();
        }
        else
        {
            var track = Make("Track");
            track.Lay<Collider2D>(new { isTrigger = true, size = new Vector2(6, 6) });
            track.Lay<DontLeave>();
        }
        // Runs a frame so the components start before the pen is pushed.
        UnityPlayer.RunFrame(FrameTime);

        // At 10 units per second for one second the pen crosses the wall at x 4, or the 6-wide
        // track's edge at x 3, and must be reset.
        body.velocity = new Vector2(10, 0);
        Run(1);

        Assert.Equal((1f, 0f), (pen.transform.position.x, body.velocity.x));
    }
}
