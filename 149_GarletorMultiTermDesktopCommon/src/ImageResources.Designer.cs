namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// The pictures of the common controls (the "ImageResources" table the resource service also reads).
    /// </summary>
    internal class ImageResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Garletor.MultiTerm.Desktop.Common.ImageResources", typeof(ImageResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon error_details
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("error_details"); }
        }

        internal static System.Drawing.Icon error_email
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("error_email"); }
        }

        internal static System.Drawing.Icon error_help
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("error_help"); }
        }

        internal static System.Drawing.Icon error_save
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("error_save"); }
        }
    }
}
