/*
 * Adds a Print submenu to the ribbon application menu at the application start site, placed before
 * the Setup entry. Its only item is the action referenced by the entry print id.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Studio.Editor.Actions
{
    [PluginMenu(Id = "MultiTerm.Studio.FileMenu_Print", 
            Name = "FileMenu_Print", 
            Description = "FileMenu_Print_Description", 
            TargetCommandBarSiteType=Desktop.Platform.CommandBars.PluginTargetCommandBarSiteType.ApplicationStart)]
    [RibbonApplicationMenuLocation(Path = "", InsertBefore="ApplicationMenu.Setup")]
    class PrintApplicationMenu : IPluginMenu 
    {    
        public void FillMenu(IMenu menu)
        {  
            menu.Add("MultiTerm.Studio.PrintEntryAction");
        }
    }
}
