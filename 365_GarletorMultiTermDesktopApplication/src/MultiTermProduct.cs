using Garletor.Core.PluginFramework;
using Garletor.MultiTerm.Desktop.Platform;

namespace Garletor.MultiTerm.Desktop.Application
{
    /// <summary>
    /// Describes the terminology program to the platform: the plug-ins it is made of, which can't be turned
    /// off, and that plug-ins beyond them may load.
    /// </summary>
    internal class MultiTermProduct : IProduct
    {
        /// <summary>
        /// Ids are the plug-ins' ids as their manifests give them, matched exactly.
        /// </summary>
        public PluginId[] RequiredPlugins =>
            new PluginId[]
            {
                new PluginId("Garletor.MultiTerm.Desktop.Platform"),
                new PluginId("Garletor.MultiTerm.Desktop.Platform.Common"),
                new PluginId("Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin"),
                new PluginId("Garletor.MultiTerm.Studio.Editor"),
                new PluginId("Garletor.MultiTerm.Studio.Catalogue"),
                new PluginId("Garletor.MultiTerm.Studio.Administrator")
            };

        public bool AllowThirdPartyPlugins => true;
    }
}
