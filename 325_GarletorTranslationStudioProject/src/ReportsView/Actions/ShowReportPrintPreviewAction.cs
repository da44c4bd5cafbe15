/*
 * Defines two print preview commands for the Reports view that share one Execute: the ribbon
 * command and a context variant hidden from users. Both are enabled through
 * SingleSelectedReportCondition, and Execute hands the first selected report to
 * ReportsViewService.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.ProjectManagement.Conditions;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView.Actions
{
    [StaticAction(Id = "ShowReportPrintPreviewAction",
        Name = "ShowReportPrintPreviewAction_Name",
        Description = "ShowReportPrintPreviewAction_Description",
        Icon = "PrintPreview",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Region,
        TargetCommandBarSiteId = "ReportsView",
        Category = "Category_ProjectManagement",
        Size = ActionSize.XLarge)]
    [Condition(typeof(SingleSelectedReportCondition), ConditionResult.Enable)]
    class ShowReportPrintPreviewAction : AbstractStaticReportAction
    {
        public ShowReportPrintPreviewAction(IStudioWindow studioWindow)
            : base(studioWindow)
        {
        }

        public override void Execute()
        {
            var selected = GetCondition<SingleSelectedReportCondition>();
            // Only the first entry of SelectedReports is previewed.
            ReportsViewService.ShowReportPrintPreview(selected.SelectedReports[0]);
        }
    }

    /// <summary>
    /// This variant has its own Id and Name and sets VisibleToUsers to false, so it registers apart
    /// from the ribbon command. It reuses that command's Description string.
    /// </summary>
    [StaticAction(Id = "ShowReportPrintPreviewContextAction",
        Name = "ShowReportPrintPreviewContextAction_Name",
        Description = "ShowReportPrintPreviewAction_Description",
        Icon = "PrintPreview",
        TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Region,
        TargetCommandBarSiteId = "ReportsView",
        Category = "Category_ProjectManagement",
        Size = ActionSize.XLarge,
        VisibleToUsers = false)]
    [Condition(typeof(SingleSelectedReportCondition), ConditionResult.Enable)]
    class ShowReportPrintPreviewContextAction : ShowReportPrintPreviewAction
    {
        /// <summary>
        /// This class adds no behaviour of its own. Execute is inherited, so any change to the
        /// ribbon command's Execute applies here too.
        /// </summary>
        public ShowReportPrintPreviewContextAction(IStudioWindow studioWindow)
            : base(studioWindow)
        {
        }
    }
}
