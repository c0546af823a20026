/*
 * Stand-in for the Facebook SDK's loader (sign-in is not rebuilt): a loader that names its platform
 * implementation. On Start it adds the class named by className (in namespace Facebook) to the
 * SDK's object and records it as loaded.
 */
using Facebook;
using UnityEngine;

namespace FB
{
	public abstract class RemoteFacebookLoader : MonoBehaviour
	{
		protected abstract string className { get; }

		void Start()
		{
			IFacebook implementation = FBComponentFactory.getSdkObject().AddComponent("Facebook." + className) as IFacebook;
			if (implementation == null)
				Debug.Log("Facebook implementation not found: " + className);
			FBLoaded.Implementation = implementation;
		}
	}
}
