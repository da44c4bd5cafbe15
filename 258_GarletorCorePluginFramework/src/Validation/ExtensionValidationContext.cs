/*
 * Runs the checks that an extension attribute and its auxiliary attributes declare on one
 * extension type, and collects the failures as text. Validate hands this object to each attribute
 * twice: once as the reporting interface and once as the attribute info. Attribute code reports
 * through ReportError or the two helper checks, which add the codes PFV003 and PFV004. The error
 * list only grows and is never cleared, so Errors and the result of Validate cover everything
 * reported since construction.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Core.PluginFramework.Validation
{
    /// <summary>
    /// Checks one extension and keeps the errors found, each as "code: message".
    /// </summary>
    public class ExtensionValidationContext : IExtensionValidationContext, IExtensionAttributeInfo
    {
        private readonly List<string> _errors = new List<string>();

        public ExtensionValidationContext(ExtensionAttribute extensionAttribute, Type extensionType, AuxiliaryExtensionAttribute[] auxiliaryExtensionAttributes)
        {
            ExtensionAttribute = extensionAttribute;
            ExtensionType = extensionType;
            AuxiliaryExtensionAttributes = auxiliaryExtensionAttributes;
        }

        public ExtensionAttribute ExtensionAttribute { get; private set; }

        public Type ExtensionType { get; private set; }

        public AuxiliaryExtensionAttribute[] AuxiliaryExtensionAttributes { get; private set; }

        /// <summary>
        /// Gets the errors found so far.
        /// </summary>
        public IList<string> Errors
        {
            get { return _errors; }
        }

        /// <summary>
        /// Runs the checks of the extension attribute and of each auxiliary attribute.
        /// </summary>
        /// <returns>True if no error was found.</returns>
        public bool Validate()
        {
            ExtensionAttribute.Validate(this, this);
            foreach (AuxiliaryExtensionAttribute auxiliaryAttribute in AuxiliaryExtensionAttributes)
            {
                auxiliaryAttribute.Validate(this, this);
            }
            // Success is judged on the whole list, so errors reported before this call also make
            // it return false.
            return _errors.Count == 0;
        }

        public void ReportError(string errorCode, string message)
        {
            // For example, code PFV003 with message text x is stored as "PFV003: x".
            _errors.Add(errorCode + ": " + message);
        }

        public void ValidateRequiredInterface(Type requiredType)
        {
            // IsAssignableFrom holds when ExtensionType is the required type, derives from it or
            // implements it.
            if (!requiredType.IsAssignableFrom(ExtensionType))
            {
                ReportError("PFV003", string.Format("The extension type '{0}' does not implement '{1}'.", ExtensionType.FullName, requiredType.FullName));
            }
        }

        public void ValidateRequiredExtensionAttributeType(AuxiliaryExtensionAttribute auxiliaryAttribute, Type requiredExtensionAttributeType)
        {
            // IsInstanceOfType also accepts subclasses of the required attribute type.
            if (!requiredExtensionAttributeType.IsInstanceOfType(ExtensionAttribute))
            {
                ReportError("PFV004", string.Format("The attribute '{0}' on '{1}' requires an extension attribute of type '{2}'.",
                    auxiliaryAttribute.GetType().Name, ExtensionType.FullName, requiredExtensionAttributeType.FullName));
            }
        }
    }
}
