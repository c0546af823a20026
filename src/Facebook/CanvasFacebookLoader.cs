/*
 * Selects the web implementation by name. The className override returns the string
 * "CanvasFacebook", which the base RemoteFacebookLoader receives.
 */
namespace Facebook
{
    /// <summary>
    /// A utility for loading the appropriate web interface
    /// from the unity-js bridge.
    /// </summary>
    public class CanvasFacebookLoader : FB.RemoteFacebookLoader
    {
        /// <summary>
        /// Gets the name of the fb wrapper class.
        /// </summary>
        /// <value>The name of the class.</value>
        protected override string className
        {
            get { return "CanvasFacebook"; }
        }
    }
}
