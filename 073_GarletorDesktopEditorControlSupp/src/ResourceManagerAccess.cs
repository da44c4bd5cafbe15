using System.Resources;
using System.Text;

namespace Garletor.DesktopEditor.Control.Support
{
    /// <summary>
    /// Provides access to the internal localisation resources.
    /// </summary>
    public static class ResourceManagerAccess
    {
        /// <summary>
        /// Get the API resource manager.
        /// </summary>
        /// <returns></returns>
        public static ResourceManager GetResourceManager()
        {
            // The same ResourceManager is returned on every call, so its lookups follow each
            // call's UI culture.
            return EditControlResources.ResourceManager;
        }

        /// <summary>
        /// Get a string from the resource manager using the specifid name.
        /// </summary>
        /// <param name="name">Name of the resource to get.</param>
        /// <returns>The string that wes found with the given name.</returns>
        public static string GetString(string name)
        {
            // ResourceManager.GetString returns null when the name is not found.
            return EditControlResources.ResourceManager.GetString(name);
        }
    }
}
