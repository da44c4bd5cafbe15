using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView
{
    /// <summary>
    /// Contract for the side panel that lists, groups, activates and removes project reports.
    /// Callers that change ActiveReport or Reports should expect ChildReports to follow the active
    /// report.
    /// </summary>
    public interface IReportsExplorerBarControl
    {
        event System.EventHandler ActiveReportChanged;

        /// <summary>
        /// Gets the currently active report selected in the explorer bar
        /// </summary>
        IReport ActiveReport { get; set; }

        /// <summary>
        /// Returns all the child reports for the active report
        /// </summary>
        IEnumerable<IReport> ChildReports { get; }

        /// <summary>
        /// Gets/sets the list of reports currently displayed in the explorer bar
        /// </summary>
        IEnumerable<IReport> Reports { get; set; }

        /// <summary>
        /// Gets the currently selected grouping for the reports
        /// </summary>
        ReportsViewGroupByCategory SelectedGroupByCategory { get; }
        /// <summary>
        /// Exposes the Windows Forms tree control directly, so callers can change the display
        /// outside the members declared here.
        /// </summary>
        TreeView TreeView { get; }

        /// <summary>
        /// Makes the first report in the list active
        /// </summary>
        void ActivateFirstReport();

        /// <summary>
        /// Removes the specified report from the explorer bar
        /// </summary>
        /// <param name="report">The report to remove</param>
        void RemoveReport(IReport report);
    }
}
