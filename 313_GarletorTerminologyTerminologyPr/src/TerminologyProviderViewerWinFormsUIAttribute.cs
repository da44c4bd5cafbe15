/*
 * Marks a class as a terminology viewer WinForms component for the plugin framework. Validation
 * rejects a marked class that does not implement ITerminologyProviderViewerWinFormsUI, the same
 * interface the builder's registry casts each created instance to.
 */
using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    [ExtensionPointInfo("Terminology Provider Windows Forms Components",
                        ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class TerminologyProviderViewerWinFormsUIAttribute : ExtensionAttribute
    {
        public override void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
            base.Validate(info, context);
            context.ValidateRequiredInterface(typeof(ITerminologyProviderViewerWinFormsUI));
        }
    }
}
