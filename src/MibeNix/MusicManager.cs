/*
 * Plays looping background music on this object's AudioSource, choosing the clip by mapping a
 * Music value to a position in tracks. m_iTrackNo remembers the last track started, so repeated
 * requests don't restart it.
 */
using UnityEngine;
using System.Collections;
using MibeNix;

namespace MibeNix
{
	public class MusicManager : IMusicManager {
		/// <summary>
		/// -1 matches no track, so the first request always starts playback.
		/// </summary>
		private int m_iTrackNo = -1;
		
		public MusicManager()
		{		
		}
		
		
		public override void playBGMusic(int iMusicTrack)
		{
			// If either there's something new to play, or there's no track, play music
			if(iMusicTrack != m_iTrackNo || !audio.isPlaying)
			{
				audio.clip = tracks[musicIndex((Music) iMusicTrack)];
				m_iTrackNo = iMusicTrack;
				audio.loop = true;
				audio.Play();
			}
		}

		public override void playBGMusic(int iMusicTrack, float fDelay)
		{
			// The same-track check runs after the wait, not when the call is made.
			StartCoroutine(delayBeforePlay(fDelay,iMusicTrack));
		}

		public override void setVolume(float fVolume)
		{
			audio.volume = fVolume;
			Debug.Log("v"+fVolume);
		}
		
		public override float getVolume()
		{
			return audio.volume;
		}

		IEnumerator delayBeforePlay(float time, int iMusicTrack)
		{
			yield return new WaitForSeconds(time);
			playBGMusic(iMusicTrack);
		}

		public override void stopMusic()
		{
			audio.Stop ();
		}

		/// <summary>
		/// tracks must be ordered TITLE, MENU, HALLWAY, GYM, CLASS, SPEED_BOOST, HALL_MONITOR,
		/// COACH, TEACHER, RESULTS to match these indices.
		/// </summary>
		private int musicIndex(Music track)
		{
			// This method is hacky and dumb but game is down to bare minimum and this works
			Debug.Log(track);
			int index = 0;
			switch(track)
			{
			case Music.TITLE:
				index = 0;
				break;
			case Music.MENU:
				index = 1;
				break;
			case Music.HALLWAY:
				index = 2;
				break;
			case Music.GYM:
				index = 3;
				break;
			case Music.CLASS:
				index = 4;
				break;
			case Music.SPEED_BOOST:
				index = 5;
				break;
			case Music.HALL_MONITOR:
				index = 6;
				break;
			case Music.COACH:
				index = 7;
				break;
			case Music.TEACHER:
				index = 8;
				break;
			case Music.RESULTS:
				index = 9;
				break;
			default: // This will be the default if music not found
				index = -1;
				break;
			}
			return index;
		}

	}
}
