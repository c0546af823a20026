/*
 * Stand-in for the Facebook SDK's loader (sign-in is not rebuilt): a loader whose platform
 * implementation is built in. On Start it takes the subclass's fb and records it as loaded.
 */
using Facebook;

namespace FB
{
	public abstract class CompiledFacebookLoader : UnityEngine.MonoBehaviour
	{
		protected abstract IFacebook fb { get; }

		void Start()
		{
			FBLoaded.Implementation = fb;
		}
	}
}
