/*
 * Supplies the Android implementation to the shared loader. Its fb property returns the
 * AndroidFacebook component obtained from FBComponentFactory, for the base CompiledFacebookLoader
 * to use.
 */
namespace Facebook
{

    /// <summary>
    /// Android Facebook SDK Loader class to establish
    /// the correct SDK that will be loaded at start.
    /// </summary>
    public class AndroidFacebookLoader: FB.CompiledFacebookLoader
    {
        /// <summary>
        /// Gets the Android Facebook fb.
        /// </summary>
        /// <value>The fb.</value>
        protected override IFacebook fb
        {
            get
            {
                return FBComponentFactory.GetComponent<AndroidFacebook>();
            }
        }
    }
}
