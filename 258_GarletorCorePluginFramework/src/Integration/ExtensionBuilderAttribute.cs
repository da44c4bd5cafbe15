using System;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.Core.PluginFramework.Integration
{
    /// <summary>
    /// Declares an <see cref="IExtensionBuilder"/> that builds objects of the target type from
    /// extensions whose attribute is of (or derives from) the extension attribute type.
    /// </summary>
    [ExtensionPointInfo("Extension Builders", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExtensionBuilderAttribute : ExtensionAttribute
    {
        public ExtensionBuilderAttribute(Type extensionAttributeType, Type targetType)
        {
            ExtensionAttributeType = extensionAttributeType;
            TargetType = targetType;
        }

        /// <summary>
        /// Gets the extension attribute type of the extensions the builder reads.
        /// </summary>
        public Type ExtensionAttributeType { get; private set; }

        /// <summary>
        /// Gets the type of the objects the builder builds.
        /// </summary>
        public Type TargetType { get; private set; }

        /// <summary>
        /// A builder is found by its types, so it needs no id.
        /// </summary>
        protected override void ValidateId(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
        }

        /// <summary>
        /// A builder is found by its types, so it needs no name.
        /// </summary>
        protected override void ValidateName(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
        }

        public override void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
            base.Validate(info, context);
            context.ValidateRequiredInterface(typeof(IExtensionBuilder));
        }
    }
}
