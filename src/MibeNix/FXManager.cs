/*
 * Plays sound effects by adding a separate AudioSource to this object for each call, so effects
 * can overlap, and removes finished sources in Update.
 */
using UnityEngine;
using MibeNix;

namespace MibeNix
{
	public class FXManager : IFXManager{

		public FXManager () {		
		}

		public override float playFX(int iFXTrack)
		{
			AudioSource sound = gameObject.AddComponent<AudioSource>();
			sound.clip = tracks[iFXTrack];
			sound.loop = false;
			sound.volume = audio.volume;
			sound.Play();
			
			// Returns the clip's length in seconds.
			return sound.clip.length;
			
		}
		
		public override void setVolume(float fVolume)
		{
			audio.volume = fVolume;
		}
		
		public override float getVolume()
		{
			return audio.volume;
		}

		void Update()
		{
			AudioSource[] sources = gameObject.GetComponents<AudioSource>();
			for (int i = 0; i < sources.Length; i++)
			{
				if (sources[i] != audio && !sources[i].isPlaying)
				{
					Destroy(sources[i]);
					// Only one finished source is removed per frame.
					break;
				}
			}
		}

	}
}
