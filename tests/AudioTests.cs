/*
 * Checks the music, sound-effect and frame-rate scripts by running the game host from the splash
 * scene. Music tests read the AudioBox source and count starts from log lines; the effect test
 * counts the AudioSources the FX manager adds beyond those it already had.
 */
using System.Linq;
using MibeNix;
using UnityEngine;
using Xunit;

public class AudioTests : GameTest
{
	static IMusicManager music { get { return ServiceLocator.getMusicManager(); } }

	static AudioSource box { get { return Find<AudioSource>("AudioBox"); } }

	// How many times MusicManager has started the track (it logs the Music value on each start).
	int Starts(Music track)
	{
		return log.ToString().Split('\n').Count(l => l.TrimEnd() == track.ToString());
	}

	[Fact]
	public void MusicPlaysItsTrackAndDoesNotRestartIt()
	{
		music.playBGMusic((int)Music.GYM);
		Assert.Same(music.tracks[3], box.clip);
		Assert.True(box.isPlaying);
		Host.Run(1);
		// Asking one second later for the track already playing leaves the start count at 1; after
		// stopMusic the same request starts it again, making 2.
		music.playBGMusic((int)Music.GYM);
		Assert.Equal(1, Starts(Music.GYM));
		music.stopMusic();
		Assert.False(box.isPlaying);
		music.playBGMusic((int)Music.GYM);
		Assert.Equal(2, Starts(Music.GYM));
		Assert.True(box.isPlaying);
		music.playBGMusic((int)Music.RESULTS);
		Assert.Same(music.tracks[9], box.clip);
	}

	[Fact]
	public void DelayedMusicWaitsBeforeItStarts()
	{
		music.playBGMusic((int)Music.MENU, 1);
		Host.Run(0.9f);
		Assert.False(box.isPlaying);
		Assert.True(RunUntil(() => box.isPlaying, 0.2f));
		Assert.Same(music.tracks[1], box.clip);
	}

	[Fact]
	public void EffectsOverlapAndFinishedOnesAreRemoved()
	{
		IFXManager fx = ServiceLocator.getFXManager();
		Host.Run(0.1f);
		fx.setVolume(0.5f);
		// Sources already on the FX object before any effect; Skip(idle) relies on new ones being
		// added after them.
		int idle = fx.GetComponents<AudioSource>().Length;
		fx.playFX(0);
		Host.Run(0.5f);
		fx.playFX(1);
		AudioSource[] playing = fx.GetComponents<AudioSource>().Skip(idle).ToArray();
		Assert.Equal(2, playing.Length);
		Assert.True(playing.All(s => s.isPlaying && s.volume == 0.5f));
		// Effect 0 started at about 0.1 s and effect 1 at 0.6 s; at 1.2 s only effect 1 is left,
		// and by 1.8 s both are removed.
		Host.Run(0.6f);
		Assert.Equal(new[] { fx.tracks[1] }, fx.GetComponents<AudioSource>().Skip(idle).Select(s => s.clip));
		Host.Run(0.6f);
		Assert.Equal(idle, fx.GetComponents<AudioSource>().Length);
		Assert.Equal(0.5f, fx.getVolume());
	}

	[Fact]
	public void FPSKeepsItsFigureAcrossScenes()
	{
		Assert.True(RunUntil(() => Host.currentScene == "IntroScene", 5));
		Host.Run(1);
		Assert.InRange(Find<FPS>("FPS").fps, 45, 55);
	}
}
