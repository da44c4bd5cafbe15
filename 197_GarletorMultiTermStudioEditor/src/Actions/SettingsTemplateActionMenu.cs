/*
 * Adds a settings template submenu to the ribbon application menu at the application start site,
 * placed before the Setup entry. It lists the export action first and the import action second,
 * both referenced by their string ids.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Studio.Editor.Actions
{
    [PluginMenu(Id = "MultiTerm.Studio.FileMenu_SettingsTemplate",
      Name = "FileMenu_SettingsTemplate",
      Description = "FileMenu_SettingsTemplate_Description",
      TargetCommandBarSiteType = Desktop.Platform.CommandBars.PluginTargetCommandBarSiteType.ApplicationStart)]
    [RibbonApplicationMenuLocation(Path = "", InsertBefore = "ApplicationMenu.Setup")]
    class SettingsTemplateActionMenu : IPluginMenu
    {
        public void FillMenu(IMenu menu)
        {
			menu.Add("MultiTerm.Studio.ExportSettingsTemplateAction");
			menu.Add("MultiTerm.Studio.ImportSettingsTemplateAction");
        }
    }
}
