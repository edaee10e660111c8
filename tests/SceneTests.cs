/*
 * Checks scene-level components, one behaviour per test. These cover a camera fault handed on to
 * the camera, timed hiding, and task success and failure through scene loads. They also cover a
 * link that keeps one of two Clickables enabled, colour matching with the camera background, and
 * the fail timer and its scrambled display. A LoadScene call at a test's start shows up as the
 * first entry of Loaded.
 */
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
    [Fact]
    public void MalfunctionIsHandedToTheCamera()
    {
        var camera = LayCamera();
        camera.gameObject.Lay<CameraMalfunction>();
        var extra = Make("Extra", active: false);
        // The camera object carries its own CameraMalfunction, which is the one that receives the
        // source's settings.
        var source = Make("Source").Lay<CameraMalfunction>(new { SpinSeverity = 100f, ZoomSeverity = 1000f, AdditionalMalfunction = extra });

        UnityPlayer.RunFrame(FrameTime);
        // After one frame the extra object is switched on and the source has disabled itself.
        Assert.Equal((true, false), (extra.activeSelf, source.enabled));
        UnityPlayer.RunFrame(FrameTime);
        UnityPlayer.RunFrame(FrameTime);

        // After two more frames the camera has turned 2 degrees and its orthographic size is 7.
        Assert.Equal(2, camera.transform.rotation.eulerAngles.z, 3);
        Assert.Equal(7, camera.orthographicSize, 3);
    }

    [Fact]
    public void DisableAfterDurationHidesItsObject()
    {
        var flash = Make("Flash");
        flash.Lay<DisableAfterDuration>(new { Duration = 1f });
        // Run(0.9f) is 45 frames, still short of the 1-second duration. The further 10 frames
        // bring the total to 1.1 seconds, past it.
        Run(0.9f);
        Assert.True(flash.activeSelf);
        Run(0.2f);
        Assert.False(flash.activeSelf);
    }

    [Fact]
    public void FalseWakeUpFailsTheTask()
    {
        // A failed task reloads the current scene, so Loaded holds 4 from this load and 4 again
        // from the click.
        LoadScene(4);
        LayCamera();
        Make("Transitioner").Lay<SceneTransitioner>();
        var bed = Make("Bed");
        bed.Lay<Collider2D>();
        bed.Lay<FalseWakeUp>();
        bed.Lay<Clickable>();
        MoveMouse(0, 0);

        Press(true);

        Assert.Equal(new[] { 4, 4 }, Loaded);
    }

    [Fact]
    public void HardScriptLinkEnablesOneOfTwo()
    {
        var a = Make("A").Lay<Clickable>();
        var b = Make("B").Lay<Clickable>();
        var link = Make("Link").Lay<HardScriptLink>(new { A = a, B = b });
        // While A is enabled, B is kept disabled. Once A is disabled, B is enabled on the next
        // frame.
        UnityPlayer.RunFrame(FrameTime);
        Assert.False(b.enabled);
        a.enabled = false;
        UnityPlayer.RunFrame(FrameTime);
        Assert.True(b.enabled);
    }

    [Fact]
    public void MatchingColorTakesTheBackground()
    {
        LayCamera().backgroundColor = new Color(0.2f, 0.3f, 0.4f, 0);
        // Both objects start inactive, so after the first frame the sprite's colour is still
        // untouched white.
        var sprite = Make("Sprite", active: false);
        var spriteRenderer = sprite.Lay<SpriteRenderer>();
        sprite.Lay<MatchingColor>();
        var particles = Make("Particles", active: false);
        var particleRenderer = particles.Lay<SpriteRenderer>();
        particles.Lay<MatchingColor>(new { IsParticleSystem = true });
        UnityPlayer.RunFrame(FrameTime);
        Assert.Equal(Color.white, spriteRenderer.color);

        sprite.SetActive(true);
        particles.SetActive(true);
        UnityPlayer.RunFrame(FrameTime);

        // Once active, the sprite takes the background's RGB with alpha 1, while the renderer
        // marked as a particle system keeps white.
        Assert.Equal((new Color(0.2f, 0.3f, 0.4f, 1), Color.white), (spriteRenderer.color, particleRenderer.color));
    }

    [Fact]
    public void MessWithProgressScramblesTheTimer()
    {
        var timer = LayTimer(null);
        timer.gameObject.Lay<MessWithProgress>();
        for (int frame = 0; frame < 50; frame++)
        {
            UnityPlayer.RunFrame(FrameTime);
            // Across all 50 frames the text must parse as an integer between -99 and 3.
            Assert.InRange(int.Parse(timer.GetComponent<TextMesh>().text), -99, 3);
        }
    }

    [Fact]
    public void OnlyTheFirstTaskEndCounts()
    {
        LoadScene(3);
        var messages = Make("Messages").Lay<CSVReader>();
        var choices = Make("Choices").Lay<StoreChoices>();
        var transitioner = Make("Transitioner").Lay<SceneTransitioner>();
        UnityPlayer.RunFrame(FrameTime);

        // Success and failure are called in the same frame, and only the success leads to a load:
        // scene 3 to scene 4.
        transitioner.SucceedTask();
        transitioner.FailTask();
        UnityPlayer.RunFrame(FrameTime);
        Assert.Equal(new[] { 3, 4 }, Loaded);
        // Unity overloads == so a destroyed component compares equal to null. The transitioner is
        // gone after the load, while the message and choice objects remain.
        Assert.True(transitioner == null);
        Assert.True(messages != null && choices != null);
        Assert.NotEmpty(CSVReader.Instance.Messages);

        // A fresh transitioner in scene 4 can still fail, which reloads scene 4.
        Make("Transitioner").Lay<SceneTransitioner>().FailTask();
        UnityPlayer.RunFrame(FrameTime);
        Assert.Equal(new[] { 3, 4, 4 }, Loaded);
    }

    [Fact]
    public void FailTimerFailsAtZero()
    {
        Make("Transitioner").Lay<SceneTransitioner>();
        var timer = LayTimer(null, 2);

        // With a 2-second limit, after 0.5 seconds the 1.5 seconds left is shown as "1" and
        // nothing has loaded.
        Run(0.5f);
        Assert.Equal("1", timer.GetComponent<TextMesh>().text);
        Assert.Empty(Loaded);
        // At 2.1 seconds in, the time is up and the current scene, build index 0, is reloaded.
        Run(1.6f);
        Assert.Equal(new[] { 0 }, Loaded);
    }
}
