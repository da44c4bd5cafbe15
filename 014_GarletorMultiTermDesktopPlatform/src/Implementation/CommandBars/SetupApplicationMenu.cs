/*
 * Registers a window-level plugin menu at the root of the ribbon application menu, placed before
 * the entry with id viewlogfileaction; its FillMenu adds no items.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    [PluginMenu(Id = "ApplicationMenu.Setup", Name = "ApplicationMenu_Setup_Name",
        Description = "ApplicationMenu_Setup_Description",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Window)]
    [RibbonApplicationMenuLocation(Path = "", InsertBefore = "viewlogfileaction")]
    internal class SetupApplicationMenu : IPluginMenu
    {
        public void FillMenu(IMenu menu)
        {
        }
    }
}
