using System.IO;
using Garletor.Core.PluginFramework;
using Garletor.Versioning;

namespace Garletor.Desktop.Platform.PluginManagement
{
    public partial class PluginRegistryBuilder
    {
        /// <summary>
        /// Folder, under the user's application data, that holds plug-ins a user added outside
        /// the product install.
        /// </summary>
        public const string ThirdPartyPluginsFolderName = "Plugins";

        /// <summary>
        /// Builds the validating locator of third-party plug-ins; null when third-party plug-ins
        /// are not to be loaded. The plug-ins are looked for in the user's application data
        /// folder only: <paramref name="configPath"/> (the install path in API mode) holds the
        /// system plug-ins, which the system locator of BuildLocatorComposite already finds.
        /// </summary>
        public IValidatingPluginLocator BuildThirdPartyLocator(bool loadThirdPartyPlugins, string configPath = null)
        {
            if (!loadThirdPartyPlugins)
            {
                return null;
            }

            var userPlugins = Path.Combine(VersionedPaths.UserAppDataPath, ThirdPartyPluginsFolderName);
            return new ValidatingSystemPluginLocator(new FileSystemPluginLocator(userPlugins));
        }
    }
}
