using System.Text;
using System.Reflection;
using System.Resources;
using System.Drawing;

namespace Garletor.MultiTerm.Core.Resources
{
    /// <summary>
    /// Every member is static, so an instance carries no state.
    /// </summary>
    public class ResourceLibrary
    {
        public ResourceLibrary()
        {
        }

        // -------------------------------------------------------------------------
        // ResourceManager data 
        // -------------------------------------------------------------------------

        // The ResourceManagerSingleton is a nested class so that it is private to the ResourceLibrary.
        // This ensures that methods in the ResourceManagerSingleton can only be used for managing resources
        // in the ResourceLibrary, so there is no possibility that we confuse them with any other ResourceManagers.
        private class ResourceManagerSingleton
        {
            private ResourceManagerSingleton()
            {
            }

            #region Singleton specific code

            private static ResourceManager _instance;

            protected static ResourceManager CreateInstance()
            {
                // Gets the assembly that the ResourceLibrary class belongs to.
                // This should be independent of where ResourceLibrary.Cs is included.
                Assembly executingAssembly = Assembly.GetAssembly(typeof(ResourceLibrary));

                // The base name must match the embedded .resources name exactly, or every lookup
                // throws MissingManifestResourceException.
                return new ResourceManager("Garletor.MultiTerm.Core.Resources.Resources",
                                      executingAssembly);
            }

            public static ResourceManager Instance
            {
                get
                {
                    // Lock on the type of ResourceManagerSingleton to ensure that we only use one ResourceManager in the ResourceLibrary
                    lock (typeof(ResourceManagerSingleton))
                    {
                        if (_instance == null)
                        {
                            _instance = CreateInstance();
                        }
                    }

                    // Reading _instance after leaving the lock is fine because it is only ever set
                    // once, under the lock, and never reset.
                    return _instance;
                }
            }

            #endregion
        }


        // -------------------------------------------------------------------------
        // Public methods
        // -------------------------------------------------------------------------

        public static string GetString(string resourceId)
        {
            // ResourceManager looks the key up in the current UI culture and falls back to the
            // neutral resources, returning null only when no level has it.
            string localizedText = ResourceManagerSingleton.Instance.GetString(resourceId);

            // Check if the string is not present in the resource file. In this case we want to leave the string as the resource ID, 
            // but enclose it in curly braces so that we can identify which strings are not yet in the resource file.
            if (localizedText == null)
                localizedText = "{{" + resourceId + "}}";

            return localizedText;
        }

        /// <summary>
        /// Returns a 16x16 exclamation icon when no resource has this ID; a resource of another
        /// type makes the cast throw InvalidCastException rather than fall back.
        /// </summary>
        public static Icon GetIcon(string resourceId)
        {
            Icon icon = (Icon)ResourceManagerSingleton.Instance.GetObject(resourceId);

            if (icon == null)
            {
                // return an exclamation mark icon
                icon = new Icon(SystemIcons.Exclamation, 16, 16);
            }

            return icon;
        }

        public static Image GetImage(string resourceId)
        {
            // The cast throws InvalidCastException if the resource exists but is not an Image;
            // only a missing ID gives null.
            Image img = (Image)ResourceManagerSingleton.Instance.GetObject(resourceId);

            if (img == null)
            {
                // A new 16x16 bitmap starts fully transparent, so a missing image takes up space
                // but shows nothing.
                img = new Bitmap(16, 16);
            }

            return img;
        }
    }
}
