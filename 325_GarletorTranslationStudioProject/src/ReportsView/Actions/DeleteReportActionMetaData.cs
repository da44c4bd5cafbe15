/*
 * Describes the delete-report command to the command bar: a 48-high action on the view site
 * "ReportsView", listed under the reports category, with a user-changeable shortcut, shown to
 * users and with no extra locations, bound to DeleteReportAction through ActionType.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView.Actions
{
    internal class DeleteReportActionMetaData : IActionMetaData
    {
        /// <summary>
        /// ReportViewPart adds this same id string to its list context menu, so the two must stay
        /// identical.
        /// </summary>
        public string Id => "DeleteReportAction";
        public string Text => StringResources.DeleteReportAction_Name;
        public string TooltipText => StringResources.DeleteReportAction_Description;
        public Icon Icon => ImageResources.DeleteReportAction_Icon;
        public ActionSize Size => ActionSize.Height48;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
        public string TargetCommandBarSiteId => "ReportsView";
        public string Category => StringResources.Category_Reports;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(DeleteReportAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
