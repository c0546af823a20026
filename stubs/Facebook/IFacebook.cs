/*
 * Stand-in for the Facebook SDK's loader (sign-in is not rebuilt): what every platform
 * implementation is.
 */
namespace Facebook
{
	public interface IFacebook
	{
	}
}
