using System;
using System.Collections.Generic;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// A plug-in installed from a plug-in package, with what its package manifest says.
    /// </summary>
    public interface IThirdPartyPluginDescriptor : IPluginDescriptor
    {
        /// <summary>
        /// Gets the path of the plug-in manifest in the folder the package was unpacked to.
        /// </summary>
        string ThirdPartyManifestFilePath { get; }

        /// <summary>
        /// Gets the plug-in name of the package manifest.
        /// </summary>
        string PlugInName { get; }

        string Author { get; }

        string Description { get; }

        Version Version { get; }

        /// <summary>
        /// Gets the plug-in's references to product assemblies that are not valid.
        /// </summary>
        List<InvalidGarletorAssemblyReference> InvalidGarletorAssemblyReferences { get; }
    }
}
