/*
 * Stand-in for the Facebook SDK's loader (sign-in is not rebuilt): the platform implementations the
 * loaders put on the SDK's object. They do nothing.
 */
namespace Facebook
{
	public class AndroidFacebook : UnityEngine.MonoBehaviour, IFacebook
	{
	}

	public class IOSFacebook : UnityEngine.MonoBehaviour, IFacebook
	{
	}

	public class CanvasFacebook : UnityEngine.MonoBehaviour, IFacebook
	{
	}
}
