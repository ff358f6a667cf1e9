using System;
using System.IO;
using UnityEngine;
using Xunit;

// The frame loop through the game's own code: a map change's music cue is a coroutine that fades
// the music out, swaps the track and fades it back in, one step per frame of simulated time.
public class EngineLoopTests
{
    [Fact]
    public void AMapsMusicCueFadesOutSwapsTheTrackAndFadesInOverFrames()
    {
        Game.Start(Path.Combine(Path.GetTempPath(), "engineloop-" + Guid.NewGuid().ToString("N")));
        Pad.Press("A");
        EngineLoop.Run(3f);
        var sound = SoundEngine.Instance;
        AudioSource music = sound.GetComponents<AudioSource>()[0];
        Assert.Equal(0.8f, music.volume, 3);
        AudioClip before = music.clip;

        mapEngine.Instance.CURRENTMAP = (int)MAPINVOLVED.OLAM;
        sound.setMapMusic();
        Assert.True(sound.activeCoroutine);
        Assert.Equal(0.7f, music.volume, 3); // the first step runs at once, up to its first wait

        EngineLoop.Run(0.1f);
        Assert.InRange(music.volume, 0.15f, 0.25f);
        Assert.Same(before, music.clip);

        EngineLoop.Run(0.5f);
        Assert.True(sound.activeCoroutine);
        Assert.Same(sound.SoundTrack[21], music.clip);
        Assert.True(music.isPlaying && music.loop);
        Assert.InRange(music.volume, 0.05f, 0.75f);

        EngineLoop.Run(0.5f);
        Assert.False(sound.activeCoroutine);
        Assert.InRange(music.volume, 0.79f, 0.81f);
        Assert.Empty(EngineLoop.Errors);
    }
}
