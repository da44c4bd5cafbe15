using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// Declares a plug-in class that runs once the application has started (an
    /// IApplicationInitializer).
    /// </summary>
    [ExtensionPointInfo("Application initializers", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationInitializerAttribute : ExtensionAttribute
    {
        /// <summary>
        /// An initializer is found by its extension point and run, so it needs no id.
        /// </summary>
        protected override void ValidateId(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
        }

        /// <summary>
        /// An initializer is shown nowhere, so it needs no name.
        /// </summary>
        protected override void ValidateName(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
        }
    }
}
