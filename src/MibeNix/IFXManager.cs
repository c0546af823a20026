/*
 * Sound-effect contract where effects are picked by index into tracks and volume can be set and
 * read.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MibeNix
{	
	public abstract class IFXManager : MonoBehaviour
	{
		public List<AudioClip> tracks;

		public abstract float playFX(int iFXTrack);
		
		public abstract void setVolume(float fVolume);
		
		public abstract float getVolume();
	}
}
