/*
 * Stand-in for the Facebook SDK's loader (sign-in is not rebuilt): the platform implementation the
 * last loader to start has loaded, null before that.
 */
using Facebook;

namespace FB
{
	public static class FBLoaded
	{
		public static IFacebook Implementation { get; internal set; }

		internal static void Reset()
		{
			Implementation = null;
		}
	}
}
