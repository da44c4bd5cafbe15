#region Using directives

using Garletor.Core.PluginFramework;
using Garletor.Desktop.Logger;
using Garletor.Desktop.Platform;

using System.Windows.Forms;

#endregion

namespace Garletor.TranslationStudio.Application
{
    /// <summary>
    /// Hands the product and plugin state handler to the platform and starts the main window; the
    /// only operation is RunApplication.
    /// </summary>
    internal class ApplicationStartup : IApplicationStartup
    {
        #region Private fields
        private IProduct _product;
        private IPluginStateHandler _pluginStateHandler;
        #endregion

        /// <summary>
        /// Arguments are stored without null checks; they are first used when RunApplication passes
        /// them to CreateStudio.
        /// </summary>
        public ApplicationStartup(IProduct product, IPluginStateHandler pluginStateHandler)
        {
            _product = product;
            _pluginStateHandler = pluginStateHandler;
        }

        /// <summary>
        /// CreateStudio must run first, since every later step goes through StudioPlatform.Studio.
        /// Run comes last so the icon, About image and licence setting are in place before the
        /// window loads.
        /// </summary>
        public void RunApplication()
        {
            // Create a new StudioPlatform object
            StudioPlatform.CreateStudio(_product, _pluginStateHandler);

            // Set the application icon and the about dialog image
            StudioPlatform.Studio.ApplicationIcon = ImageResources.ApplicationIcon;
            StudioPlatform.Studio.AboutDialogImage = ImageResources.help_about;

            // Show the third party licence infos in the about dialog
            StudioPlatform.Studio.ShowThirdPartyLicenseInAboutDialog = true;
            // Run, i.e. load the entire Studio main window
            StudioPlatform.Studio.Run();
        }
    }
}
