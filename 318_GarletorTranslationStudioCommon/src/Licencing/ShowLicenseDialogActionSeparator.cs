/*
 * Registers a main-menu separator in the help menu, placed between the check-for-updates action
 * and the show-license-dialog action; the class has no members.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.TranslationStudio.Common.Licencing
{
    [PluginSeparator(
        Id = "ShowLicenseDialogAction_Separator",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.MainMenu)]
    [MenuLocation(
        Path = "help",
        InsertAfter = "CheckForUpdatesAction", InsertBefore = "ShowLicenseDialogAction")]
    class ShowLicenseDialogActionSeparator : IPluginSeparator
    {
    }
}
