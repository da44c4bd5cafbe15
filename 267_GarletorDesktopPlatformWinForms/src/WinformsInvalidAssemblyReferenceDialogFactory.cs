using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.PluginManagement;
using System.Collections.Generic;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Builds the WinForms dialog that lists a third-party plugin's invalid assembly references;
    /// registered by WinFormsModule as the IInvalidAssemblyReferenceDialogFactory implementation.
    /// </summary>
    class WinformsInvalidAssemblyReferenceDialogFactory : IInvalidAssemblyReferenceDialogFactory
    {
        /// <summary>
        /// Creates a dialog for providing information about third party plugins.
        /// </summary>
        /// <param name="thirdPartyPlugin">Third party plugin name.</param>
        /// <param name="invalidGarletorAssemblyReferences">Invalid GARLETOR references.</param>
        /// <returns>Dialog.</returns>
        public IInvalidGarletorAssemblyReferenceDialog CreateDialog(string thirdPartyPlugin, 
            List<InvalidGarletorAssemblyReference> invalidGarletorAssemblyReferences)
        {
            var dialog = new InvalidGarletorAssemblyReferenceDialog();
            // Init runs before the dialog is returned, so callers always receive a dialog already
            // filled with the plugin name and references.
            dialog.Init(thirdPartyPlugin, invalidGarletorAssemblyReferences);
            return dialog;
        }
    }
}
