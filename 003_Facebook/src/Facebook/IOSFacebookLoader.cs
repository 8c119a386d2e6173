/*
 * Supplies the compiled Facebook loader with its iOS implementation, fetched from
 * FBComponentFactory and added as a new component when none exists.
 */
namespace Facebook
{
    public class IOSFacebookLoader : global::FB.CompiledFacebookLoader
    {
        #region implemented abstract members of CompiledFacebookLoader

        protected override IFacebook fb
        {
            get
            {
                return FBComponentFactory.GetComponent<IOSFacebook>(IfNotExist.AddNew);
            }
        }

        #endregion
    }
}
