using System;
using Garletor.Core.Settings;
using Garletor.Core.Globalization;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Definition of a command line argument.
    /// </summary>
    [Garletor.Core.PluginFramework.ExtensionPointInfo("Command Line Processors", Garletor.Core.PluginFramework.ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CommandLineProcessorAttribute : Garletor.Core.PluginFramework.ExtensionAttribute
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CommandLineProcessorAttribute()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">The unique identifier for a command line processor.</param>
        /// <param name="name">The the name of a command line processor.</param>
        /// <param name="description">The description of a command line processor.</param>
        public CommandLineProcessorAttribute(string id, string name, string description)
            : base(id, name, description)
        {
        }

        /// <summary>
        /// Validates the attribute.
        /// </summary>
        /// <param name="info">A metadata object containing the attributed item.</param>
        /// <param name="context">The <see cref="IExtensionValidationContext"/> to use.</param>
        public override void Validate(Garletor.Core.PluginFramework.Validation.IExtensionAttributeInfo info, Garletor.Core.PluginFramework.Validation.IExtensionValidationContext context)
        {
            base.Validate(info, context);
            // Besides the base checks, the class carrying this attribute must implement
            // ICommandLineProcessor or fail validation.
            context.ValidateRequiredInterface(typeof(ICommandLineProcessor));
        }
    }
}
