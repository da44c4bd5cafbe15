using System;

namespace Garletor.Core.PluginFramework.Validation
{
    /// <summary>
    /// What an extension attribute is checked against: the type it marks and the auxiliary
    /// attributes beside it.
    /// </summary>
    public interface IExtensionAttributeInfo
    {
        /// <summary>
        /// Gets the extension attribute.
        /// </summary>
        ExtensionAttribute ExtensionAttribute { get; }

        /// <summary>
        /// Gets the type the attribute marks.
        /// </summary>
        Type ExtensionType { get; }

        /// <summary>
        /// Gets the auxiliary attributes on the same type.
        /// </summary>
        AuxiliaryExtensionAttribute[] AuxiliaryExtensionAttributes { get; }
    }
}
