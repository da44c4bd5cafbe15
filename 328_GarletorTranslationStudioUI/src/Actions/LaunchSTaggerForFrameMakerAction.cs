/*
 * Runs STaggerF.exe from the Drarovex 2007 translation tools folder, or shows a not-installed
 * error if that folder cannot be found or does not contain the executable. The message service
 * comes in through the constructor and is used only for that error.
 */
using System.Diagnostics;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.UI.Start;
using System.IO;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.UI.Actions
{
    [LicensedFeature("AllowLaunchLegacyApps")]
    class LaunchSTaggerForFrameMakerAction : AbstractAction
    {
        private readonly IMessageService _messageService;

        public LaunchSTaggerForFrameMakerAction(IMessageService messageService)
        {
            _messageService = messageService;
        }

        public override void Execute()
        {
            // link to where Drarovex 2007 is installed
            var root = DrarovexPath.GetDrarovex2007TranslationToolsFolder();

            // Null means neither the registry nor the product check found an Drarovex 2007
            // installation.
            if (root == null)
            {
                ShowNotInstalledError();
                return;
            }

            var exePath = Path.Combine(root, @"STaggerF.exe");
            // Checking for the file first means a missing executable gives the same user-facing
            // error as a missing installation, instead of Process.Start throwing.
            if (!File.Exists(exePath))
            {
                ShowNotInstalledError();
                return;
            }

            // The returned Process is discarded, so Execute neither waits for nor tracks the
            // launched tool.
            Process.Start(exePath);
        }

        private void ShowNotInstalledError()
        {
            _messageService.ShowError(StringResources.LaunchSTaggerAction_NotInstalled);
        }
    }
}
