using System;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Turns the type names of a plug-in manifest into types.
    /// </summary>
    public interface IPluginTypeLoader
    {
        /// <summary>
        /// Loads the type of an assembly-qualified name written in the manifest of the given
        /// plug-in; throws when it cannot be loaded.
        /// </summary>
        Type LoadType(IPluginDescriptor descriptor, string typeName);
    }
}
