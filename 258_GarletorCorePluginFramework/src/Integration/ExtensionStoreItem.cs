using System;

namespace Garletor.Core.PluginFramework.Integration
{
    /// <summary>
    /// An object the extensions factory built, with the extension behind it.
    /// </summary>
    public sealed class ExtensionStoreItem
    {
        internal ExtensionStoreItem(IExtension extension, object defaultInstance, object instance)
        {
            Extension = extension;
            DefaultInstance = defaultInstance;
            Instance = instance;
        }

        public IExtension Extension { get; }

        /// <summary>
        /// The type of the extension's attribute.
        /// </summary>
        public Type AttributeType => Extension.ExtensionAttribute.GetType();

        /// <summary>
        /// The instance the extension itself created, which the builder was given.
        /// </summary>
        public object DefaultInstance { get; }

        /// <summary>
        /// What the builder made.
        /// </summary>
        public object Instance { get; }
    }
}
