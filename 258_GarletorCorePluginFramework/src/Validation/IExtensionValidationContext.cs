using System;

namespace Garletor.Core.PluginFramework.Validation
{
    /// <summary>
    /// Collects the problems found while an extension is checked.
    /// </summary>
    public interface IExtensionValidationContext
    {
        /// <summary>
        /// Reports a problem.
        /// </summary>
        void ReportError(string errorCode, string message);

        /// <summary>
        /// Reports a problem unless the extension type implements (or derives from) the given type.
        /// </summary>
        void ValidateRequiredInterface(Type requiredType);

        /// <summary>
        /// Reports a problem unless the extension attribute beside the given auxiliary attribute is
        /// of the given type.
        /// </summary>
        void ValidateRequiredExtensionAttributeType(AuxiliaryExtensionAttribute auxiliaryAttribute, Type requiredExtensionAttributeType);
    }
}
