/*
 * Declares a plugin ribbon tab placed before the tab with id "viewRibbon". When the host asks it
 * to fill the tab, it sets a key tip and adds one configuration group that has no controls of its
 * own.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Common
{
	[PluginRibbonTab("TranslationStudio.HomeRibbon", "FileTab_Name", "FileTab_Description", default(PluginTargetCommandBarSiteType)), RibbonTabLocation(InsertBefore = "viewRibbon", Path = "")]
	internal class HomeRibbon : IPluginRibbonTab
	{
		public void FillRibbonTab(IRibbonTab tab)
		{
			tab.KeyTip = StringResources.HomeRibbon_KeyTip;
			IRibbonGroup ribbonGroup = tab.CreateRibbonGroup("configurationRibbonGroup", StringResources.HomeRibbon_ConfigurationRibbonGroup);
			tab.Add(ribbonGroup);
		}
	}
}
