using System;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// One extension: a type of a plug-in marked with an extension attribute.
    /// </summary>
    public interface IExtension
    {
        /// <summary>
        /// Gets the extension attribute, read from the manifest.
        /// </summary>
        ExtensionAttribute ExtensionAttribute { get; }

        /// <summary>
        /// Gets the auxiliary attributes of the extension, in declaration order.
        /// </summary>
        AuxiliaryExtensionAttribute[] AuxiliaryExtensionAttributes { get; }

        /// <summary>
        /// Gets the type marked with the extension attribute.
        /// </summary>
        Type ExtensionType { get; }

        /// <summary>
        /// Gets the plug-in that declares the extension.
        /// </summary>
        IPlugin Plugin { get; }

        /// <summary>
        /// Gets the extension point the extension belongs to.
        /// </summary>
        IExtensionPoint ExtensionPoint { get; }

        /// <summary>
        /// Gets the auxiliary attributes that are of type <typeparamref name="T"/>.
        /// </summary>
        T[] GetAuxiliaryExtensionAttributes<T>() where T : AuxiliaryExtensionAttribute;

        /// <summary>
        /// Creates a new instance of the extension type.
        /// </summary>
        object CreateInstance();
    }
}
