using System;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// Provides access to the reports view features of TS
    /// </summary>
    public interface IReportsViewService : IService
    {
        /// <summary>
        /// Occurs when the active report becomes another one
        /// </summary>
        event EventHandler ActiveReportChanged;

        /// <summary>
        /// Gets or sets the active report
        /// </summary>
        IReport ActiveReport { get; set; }

        /// <summary>
        /// Occurs when the selected reports are some other ones
        /// </summary>
        event EventHandler SelectedReportsChanged;

        /// <summary>
        /// Gets or sets the selected reports
        /// </summary>
        IReport[] SelectedReports { get; set; }

        /// <summary>
        /// Gets the reports in the currently selected category.
        /// </summary>
        IReport[] ReportsInSelectedCategory { get; }

        /// <summary>
        /// Gets the group-by-category setting used by the UI
        /// </summary>
        ReportsViewGroupByCategory SelectedGroupByCategory { get; }

        /// <summary>
        /// Executed the Refresh operation
        /// </summary>
        void Refresh();

        /// <summary>
        /// Executes the Print operation
        /// </summary>
        /// <param name="report">The report to print</param>
        void PrintReport(IReport report);

        /// <summary>
        /// Shows the Print Preview window
        /// </summary>
        /// <param name="report">The report to show print preview for</param>
        void ShowReportPrintPreview(IReport report);

        /// <summary>
        /// Shows the Page Setup dialog
        /// </summary>
        /// <param name="report">The report to show page setup info for</param>
        void ShowReportPageSetup(IReport report);

        /// <summary>
        /// Executes the Save As operation
        /// </summary>
        /// <param name="report">The report to save</param>
        /// <returns>The path and filename of the saved file</returns>
        string SaveReportAs(IReport report, ref ReportFormat format);

        /// <summary>
        /// Executes the Delete operation
        /// </summary>
        /// <param name="report">The report to delete</param>
        void DeleteReport(IReport report);

          /// <summary>
        /// Saves all of the reports provided in <paramref name="reports"/> into a directory specified by the user.
        /// </summary>
        /// <param name="reports">The <see cref="IReport"/> instances to save</param>
        /// <returns>The path and filename of the saved files</returns>
        string[] SaveReportsAs(IReport[] reports, ref string defaultTargetDirectory, ref ReportFormat format);
    }
}
