/*
 * Declares a Reports view ribbon group, placed after configurationRibbonGroup on the home ribbon,
 * and fills it with five report actions by Id.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView
{
	[PluginRibbonGroup(Id = "ReportRibbon",
		Name = "ReportMenu_Name",
		Description = "ReportMenu_Description",
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Region,
		TargetCommandBarSiteId = "ReportsView")]
	[RibbonGroupLocation(Path = "TranslationStudio.HomeRibbon",
		InsertAfter = "configurationRibbonGroup")]
	class ReportRibbonGroup : IPluginRibbonGroup
	{
	    public void FillRibbonGroup(IRibbonGroup group)
		{
			// Each string must equal an action's Id attribute, such as
			// ShowReportPrintPreviewAction or ShowReportPageSetupAction.
			group.Add("PrintReportAction");
			group.Add("ShowReportPrintPreviewAction");
			group.Add("ShowReportPageSetupAction");
			group.Add("SaveReportAsAction");
			group.Add("DeleteReportAction");
		}
	}
}
