using System;
using System.Collections.Generic;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// An extension point: an extension attribute type and the loaded extensions that carry it.
    /// </summary>
    public interface IExtensionPoint
    {
        /// <summary>
        /// Gets the extension attribute type that defines the extension point.
        /// </summary>
        Type ExtensionAttributeType { get; }

        /// <summary>
        /// Gets the name given in the attribute type's <see cref="ExtensionPointInfoAttribute"/>.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the behavior given in the attribute type's <see cref="ExtensionPointInfoAttribute"/>.
        /// </summary>
        ExtensionPointBehavior Behavior { get; }

        /// <summary>
        /// Gets the extensions of enabled plug-ins, in the order the plug-ins were located.
        /// </summary>
        IList<IExtension> Extensions { get; }
    }
}
