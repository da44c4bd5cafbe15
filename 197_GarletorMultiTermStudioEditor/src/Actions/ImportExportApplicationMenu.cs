/*
 * Adds an Import/Export submenu to the ribbon application menu at the application start site,
 * placed before the Setup entry. It fills the submenu, by action id, with termbase export,
 * termbase import and entry export, in that order.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Studio.Editor.Actions
{
    [PluginMenu(Id = "MultiTerm.Studio.FileMenu_Import_Export", 
      Name = "FileMenu_Import_Export", 
      Description = "FileMenu_Import_Export_Description", 
      TargetCommandBarSiteType = Desktop.Platform.CommandBars.PluginTargetCommandBarSiteType.ApplicationStart)]
    [RibbonApplicationMenuLocation(Path = "", InsertBefore = "ApplicationMenu.Setup")]
    class ImportExportApplicationMenu : IPluginMenu 
    {
        public void FillMenu(IMenu menu)
        {
            menu.Add("MultiTerm.Studio.TermbaseExportAction");
			menu.Add("MultiTerm.Studio.TermbaseImportAction");
			menu.Add("MultiTerm.Studio.ExportEntryAction");
        }
    }
}
