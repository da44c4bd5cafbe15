/*
 * Adds a New submenu to the ribbon application menu at the application start site, placed ahead of
 * the Setup entry. It holds one item: the action registered under the termbase creation id.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Studio.Editor.Actions
{
    [PluginMenu(Id = "MultiTerm.Studio.FileMenu_New", 
      Name = "FileMenu_New", 
      Description = "FileMenu_New_Description", 
      TargetCommandBarSiteType = Desktop.Platform.CommandBars.PluginTargetCommandBarSiteType.ApplicationStart)]
    [RibbonApplicationMenuLocation(Path = "", InsertBefore="ApplicationMenu.Setup")]
    class NewApplicationMenu : IPluginMenu 
    {
        public void FillMenu(IMenu menu)
        {
            menu.Add("MultiTerm.Studio.TermbaseCreateAction");
        }
    }
}
