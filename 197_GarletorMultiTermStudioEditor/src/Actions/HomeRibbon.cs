/*
 * Registers a ribbon tab for the application start site, placed before the tab with id viewRibbon.
 * FillRibbonTab adds no controls, so the tab has only the name and description set in its
 * attribute.
 */
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Studio.Editor.Actions
{
    [PluginRibbonTab("MultiTerm.Studio.HomeRibbon", "HomeTab_Name", "HomeTab_Description", Desktop.Platform.CommandBars.PluginTargetCommandBarSiteType.ApplicationStart)]
    [RibbonTabLocation(InsertBefore = "viewRibbon", Path = "")]
    class HomeRibbon : IPluginRibbonTab
    {
        #region IPluginRibbonTab Members

        public void FillRibbonTab(IRibbonTab tab)
        {
        }

        #endregion
    }
}
