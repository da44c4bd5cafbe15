/*
 * Starts STaggerF.exe from the translation tools folder that CommonPaths reports. If that lookup
 * returns null or the executable is not in the folder, it shows a not-installed error instead.
 */
using System.Diagnostics;
using System.IO;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.Start.Actions
{
    [StaticAction(Id = "LaunchSTaggerForFrameMakerAction",
                  Name = "LaunchSTaggerForFrameMakerAction_Name",
                  Description = "LaunchSTaggerForFrameMakerAction_Description",
                  Icon = "S_TaggerForFrameMaker", 
                  TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Default,
                  Category = "Category_Window")]
    [LicensedFeature("AllowLaunchLegacyApps")]
    class LaunchSTaggerForFrameMakerAction : AbstractAction
    {
        public override void Execute()
        {
            var translationToolsPath = CommonPaths.GetDrarovex2007TranslationToolsFolder();
            if (translationToolsPath == null)
            {
                ShowNotInstalledError();
                return;
            }

            var exeFilePath = Path.Combine(translationToolsPath, "STaggerF.exe");
            // Each failure branch returns right after the error, so Process.Start only runs for a
            // file that exists at check time.
            if (!File.Exists(exeFilePath))
            {
                ShowNotInstalledError();
                return;
            }

            Process.Start(exeFilePath);
        }

        /// <summary>
        /// Uses the same message resource as the QuickSilver tagger action.
        /// </summary>
        void ShowNotInstalledError()
        {
            GlobalServices.MessageService.ShowError(StringResources.LaunchSTaggerAction_NotInstalled);
        }
    }    
}
