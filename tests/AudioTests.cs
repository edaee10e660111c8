using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AudioTests : GameTest
{
    [Fact]
    public void SoundsPlayByName()
    {
        var manager = Make("Audio").Lay<AudioManager>(new
        {
            AudioEntries = new List<AudioEntry> { new AudioEntry { Name = "no", Volume = 0.5f, Pitch = 2, Loop = true }, new AudioEntry { Name = "stir" } }
        });
        var second = LayAudio("no");
        UnityPlayer.RunFrame(FrameTime);

        Assert.True(second == null);
        Assert.Same(manager, AudioManager.Instance);
        Assert.Equal((0.5f, 2f, true), (Sound("no").volume, Sound("no").pitch, Sound("no").loop));
        manager.PlaySound("unknown");
        manager.PlaySound("stir");
        Assert.Equal((false, true), (Sound("no").isPlaying, Sound("stir").isPlaying));
        manager.StopSound("stir");
        Assert.False(Sound("stir").isPlaying);
    }

    [Fact]
    public void RandomPitchReachesTheSource()
    {
        LayAudio("stir");
        UnityPlayer.RunFrame(FrameTime);

        AudioManager.Instance.PlaySoundRandomPitch("stir", 1.3f);

        Assert.Equal((1.3f, true), (Sound("stir").pitch, Sound("stir").isPlaying));
    }
}
