/*
 * Adds a Reports view ribbon command, enabled through SingleSelectedReportCondition, that opens
 * page setup for a report. Execute reads the selected reports from that condition and passes the
 * first to ReportsViewService.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView.Actions
{
	[StaticAction(Id = "ShowReportPageSetupAction",
		Name = "ShowReportPageSetupAction_Name",
		Description = "ShowReportPageSetupAction_Description",
		Icon = "PageSetup",
		TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Region,
		TargetCommandBarSiteId = "ReportsView",
		Category = "Category_Reports",
		Size = ActionSize.XLarge)]
	[Condition(typeof(SingleSelectedReportCondition), ConditionResult.Enable)]
	class ShowReportPageSetupAction : AbstractStaticReportAction
	{
		public ShowReportPageSetupAction(IStudioWindow studioWindow)
			: base(studioWindow)
		{
		}

		public override void Execute()
		{
			var selected = GetCondition<SingleSelectedReportCondition>();

			// Index 0 relies on the condition being met when the action runs. The service comes
			// from the base class's active-view lookup.
			ReportsViewService.ShowReportPageSetup(selected.SelectedReports[0]);
		}
	}
}
