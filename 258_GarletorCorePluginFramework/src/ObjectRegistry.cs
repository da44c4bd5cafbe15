using System.Linq;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Creates the objects of the extensions of one extension point.
    /// </summary>
    /// <typeparam name="TExtensionAttribute">The extension attribute type of the extension point.</typeparam>
    /// <typeparam name="TExtensionType">The type the extensions are used as.</typeparam>
    public class ObjectRegistry<TExtensionAttribute, TExtensionType>
        where TExtensionAttribute : ExtensionAttribute
        where TExtensionType : class
    {
        public ObjectRegistry(IPluginRegistry pluginRegistry)
        {
            PluginRegistry = pluginRegistry;
            ExtensionPoint = pluginRegistry.GetExtensionPoint<TExtensionAttribute>();
        }

        /// <summary>
        /// Gets the registry the extensions come from.
        /// </summary>
        public IPluginRegistry PluginRegistry { get; private set; }

        /// <summary>
        /// Gets the extension point.
        /// </summary>
        public IExtensionPoint ExtensionPoint { get; private set; }

        /// <summary>
        /// Creates an object of each extension; an extension whose object is not a
        /// <typeparamref name="TExtensionType"/> throws.
        /// </summary>
        public virtual TExtensionType[] CreateObjects()
        {
            return ExtensionPoint.Extensions.Select(extension => (TExtensionType)extension.CreateInstance()).ToArray();
        }
    }
}
