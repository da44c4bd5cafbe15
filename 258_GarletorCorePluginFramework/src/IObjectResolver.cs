using System;
using System.Xml.Linq;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Creates the instances of extension types, e.g. through a dependency injection container.
    /// </summary>
    public interface IObjectResolver
    {
        /// <summary>
        /// Gets whether this resolver creates objects of the given type.
        /// </summary>
        bool CanResolve(Type objectType);

        /// <summary>
        /// Creates an object of the given type.
        /// </summary>
        /// <param name="objectType">The type to create.</param>
        /// <param name="attributeElement">The manifest element of the extension, if any.</param>
        object CreateObject(Type objectType, XElement attributeElement = null);
    }
}
