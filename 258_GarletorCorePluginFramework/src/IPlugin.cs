using System;
using System.Collections.Generic;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// A plug-in in the registry: one assembly's manifest with its extensions.
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// Gets the id of the plug-in (its assembly name).
        /// </summary>
        PluginId Id { get; }

        /// <summary>
        /// Gets the name of the plug-in, resolved through its resources.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the version of the plug-in assembly.
        /// </summary>
        Version Version { get; }

        /// <summary>
        /// Gets the descriptor the plug-in was read from.
        /// </summary>
        IPluginDescriptor Descriptor { get; }

        /// <summary>
        /// Gets the extensions the plug-in declares that were loaded.
        /// </summary>
        IList<IExtension> Extensions { get; }

        /// <summary>
        /// Gets whether the plug-in is enabled. The extensions of a disabled plug-in are in no extension point.
        /// </summary>
        bool Enabled { get; }

        /// <summary>
        /// Gets whether the plug-in may be enabled.
        /// </summary>
        bool CanEnable { get; }

        /// <summary>
        /// Gets whether the plug-in may be disabled.
        /// </summary>
        bool CanDisable { get; }

        /// <summary>
        /// Enables or disables the plug-in from the next start on.
        /// </summary>
        /// <returns>True if nothing changed; false if the change takes effect after a restart.</returns>
        bool SetEnabled(bool enabled);

        /// <summary>
        /// Gets an object from the plug-in resources, or default(T) when they have none of that name.
        /// </summary>
        T GetPluginResource<T>(string name);
    }
}
