/*
 * Background music contract where tracks holds the clips and a track plays at once or after a
 * delay, with volume control and stop.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MibeNix
{	
	public abstract class IMusicManager : MonoBehaviour
	{
		public List<AudioClip> tracks;
		
		public abstract void playBGMusic(int iMusicTrack);
		
		public abstract void playBGMusic(int iMusicTrack, float fDelay);
		
		public abstract void setVolume(float fVolume);
		
		public abstract float getVolume();
		
		public abstract void stopMusic();
	}
}
