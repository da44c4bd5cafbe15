using System;
using System.Collections.Generic;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// All plug-ins found by a locator, with their extensions sorted into extension points.
    /// </summary>
    public interface IPluginRegistry
    {
        /// <summary>
        /// Gets the locator the registry was built from.
        /// </summary>
        IPluginLocator PluginLocator { get; }

        /// <summary>
        /// Gets the plug-ins, enabled or not.
        /// </summary>
        IList<IPlugin> Plugins { get; }

        /// <summary>
        /// Gets the extension point of the extension attribute type <typeparamref name="T"/>;
        /// one without extensions is empty.
        /// </summary>
        IExtensionPoint GetExtensionPoint<T>() where T : ExtensionAttribute;

        /// <summary>
        /// Gets the extension point of an extension attribute type.
        /// </summary>
        IExtensionPoint GetExtensionPoint(Type extensionAttributeType);
    }
}
