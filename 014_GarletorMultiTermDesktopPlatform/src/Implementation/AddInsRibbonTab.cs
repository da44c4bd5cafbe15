/*
 * Declares a ribbon tab for the main window, placed after the view tab and before the help tab.
 * Filling the tab does nothing more than set its keyboard access key.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    [PluginRibbonTab("AddinsRibbonTab", "AddinsRibbonTab_Name", "AddinsRibbonTab_Description", PluginTargetCommandBarSiteType.Window)]
    [RibbonTabLocation(InsertBefore = "helpRibbon", InsertAfter = "viewRibbon", Path = "")]
    internal class AddinsRibbonTab: IPluginRibbonTab
    {
        #region Public methods

        public void FillRibbonTab(IRibbonTab tab)
        {
            // The key tip text comes from the localized string resources, and no other tab
            // property is set here.
            tab.KeyTip = StringResources.AddinsRibbon_KeyTip;
        }
        #endregion
    }
}
