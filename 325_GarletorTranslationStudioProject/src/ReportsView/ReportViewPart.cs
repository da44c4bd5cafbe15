/*
 * Drives the reports view by building its control lazily in GetControl and tying it to the
 * explorer bar control of the "ReportsView" view. It gathers reports from every automatic task of
 * the current project and shows the active report, a list of the explorer bar's child reports, or
 * an empty state. Save, print, delete and activate requests arrive as ReportsOperationEvent
 * through the event aggregator and act on the current selection. The three fields _reports,
 * _control and _reportsExplorerBarControl are shared by all handlers; LoadReports can collect
 * reports before GetControl but only pushes them to the UI once both controls exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ReportsView
{
    internal class ReportViewPart : AbstractViewPart
    {
        /// <summary>
        /// Created once in GetControl; SelectedReports, UpdateActiveReport and the operation
        /// handlers dereference it without a null check, so they need GetControl to have run first.
        /// </summary>
        private ReportViewPartControl _control;
        private ReportsExplorerBarControl _reportsExplorerBarControl;
        /// <summary>
        /// Replaced with a new list on each LoadReports call; Delete also removes entries so it
        /// stays in step with the explorer bar.
        /// </summary>
        private List<IReport> _reports;
        private readonly IStudioWindow                    _studioWindow;
        private readonly IEventAggregator                 _eventAggregator;
        private readonly IExceptionHandlingService        _exceptionHandlingService;
        private readonly IMessageService                  _messageService;
        private readonly IJobService           _jobService;
        private readonly IProjectManagementService        _projectManagementService;

        
        public ReportViewPart(IStudioWindow studioWindow, IEventAggregator eventAggregator, IExceptionHandlingService exceptionHandlingService, IMessageService messageService, IJobService jobService, IProjectManagementService projectManagementService)
        {
            _studioWindow = studioWindow;
            _eventAggregator = eventAggregator;
            _exceptionHandlingService = exceptionHandlingService;
            _messageService = messageService;
            _jobService = jobService;
            _projectManagementService = projectManagementService;
        }

        /// <summary>
        /// While the list is shown this returns the list selection; otherwise it returns a
        /// one-element array holding the displayed report, or an empty array when none is
        /// displayed, so callers can rely on Length.
        /// </summary>
        private IReport[] SelectedReports()
        {
            if (_control.IsShowingReportsList)
            {
                return _control.ReportListControl.SelectedReports;
            }

            if (_control.ReportControl.Report == null)
            {
                return Array.Empty<IReport>();
            }
            return new[] { _control.ReportControl.Report };
        }

        public override void Refresh()
        {
            base.Refresh();
            LoadReports();
        }

        /// <summary>
        /// Hooks the three triggers: project changes reload reports, active-report changes redraw
        /// the control, and operation events run the save, print, delete and activate commands.
        /// </summary>
        protected override void OnInit(Core.Settings.ISettingsGroup settings)
        {
            base.OnInit(settings);
            _projectManagementService.CurrentProjectChanged += _projectManagementService_CurrentProjectChanged;

            _eventAggregator.GetEvent<ActiveReportsChangedEvent>().Subscribe(OnActiveReportsChanged);
            _eventAggregator.GetEvent<ReportsOperationEvent>().Subscribe(OnReportsOperationEvent);
        }

        private void OnReportsOperationEvent(ReportsOperationEvent operationEvent)
        {
            switch (operationEvent.Type)
            {
                // A report carried by the event takes precedence; otherwise two or more selected
                // reports go through the batch dialog and job, exactly one goes through the
                // single-file dialog, and an empty selection does nothing.
                case ReportsOperationType.Save:
                    if (operationEvent.Report != null)
                    {
                        SaveReportAs(operationEvent.Report);
                    }
                    else if (this.SelectedReports().Length > 1)
                    {
                        SaveReportsAs(this.SelectedReports());
                    }
                    else if(SelectedReports().Length != 0)
                    {
                        SaveReportAs(this.SelectedReports().First());
                    }

                    break;
                case ReportsOperationType.Print:
                    // Print takes the first selected report; an empty selection prints nothing.
                    var reportToPrint = SelectedReports().FirstOrDefault();
                    if (reportToPrint == null)
                    {
                        break;
                    }
                    _reportsExplorerBarControl.ActiveReport = reportToPrint;
                    _control.ShowReport(_reportsExplorerBarControl.ActiveReport);
                    _control.ReportControl.Print();

                    break;
                case ReportsOperationType.Delete:
                    // The singular confirmation text is used only when exactly one report is
                    // selected.
                    var result = _messageService.AskYesNoQuestion(this.SelectedReports().Length == 1
                        ? StringResources.DeleteReportAction_Confirm
                        : StringResources.DeleteReportsAction_Confirm);

                    if (result == Buttons.Yes)
                    {
                        // The selection array is taken once for the foreach, so removing reports
                        // from _reports and the explorer bar inside the loop does not change what
                        // is iterated; in list mode the list is redrawn after each deletion from
                        // the remaining child reports.
                        foreach (var report in this.SelectedReports())
                        {
                            report.Delete();
                            _reports.Remove(report);
                            _reportsExplorerBarControl.RemoveReport(report);

                            if (_control.IsShowingReportsList)
                            {
                                _control.ShowReportList(_reportsExplorerBarControl.ChildReports.ToArray(), _reportsExplorerBarControl.SelectedGroupByCategory);
                            }
                        }
                    }

                    break;
                case ReportsOperationType.Activate:
                    // Activate uses the report carried by the event rather than the current
                    // selection.
                    _reportsExplorerBarControl.ActiveReport = operationEvent.Report;
                    _control.ShowReport(operationEvent.Report);

                    break;
            }
        }

        private void OnActiveReportsChanged(ActiveReportsChangedEvent activeReportsChangedEvent)
        {
            UpdateActiveReport();
        }

        /// <summary>
        /// Reloads only when the reports view is the active view; otherwise the new project's
        /// reports appear on a later Refresh.
        /// </summary>
        void _projectManagementService_CurrentProjectChanged(object sender, EventArgs e)
        {
            if (_studioWindow.IsActiveView("ReportsView"))
            {
                LoadReports();
            }
        }

        /// <summary>
        /// Remembers the explorer bar's active report before rebuilding, then restores it if the
        /// new list still contains it, otherwise activates the first report; after switching
        /// projects the old report is normally absent, so the first report of the new project
        /// becomes active.
        /// </summary>
        private void LoadReports()
        {
            var selectedReport = _reportsExplorerBarControl?.ActiveReport;
            // Fetch all available reports for all project tasks
            _reports = new List<IReport>();
            // With no current project or no tasks, _reports stays empty rather than null; tasks
            // whose Reports is null are skipped.
            if (_projectManagementService?.CurrentProject?.AutomaticTasks != null)
            {
                foreach (var task in _projectManagementService.CurrentProject.AutomaticTasks)
                {
                    if (task?.Reports != null)
                    {
                        _reports.AddRange(task.Reports);
                    }
                }
            }

            // Before GetControl has built the controls the collected reports live only in
            // _reports; GetControl calls LoadReports again once both controls exist.
            if (_control == null || _reportsExplorerBarControl == null)
            {
                return;
            }

            // Initialize the reports list control
            _reportsExplorerBarControl.Reports = _reports;

            if (_reports.Contains(selectedReport))
            {
                _reportsExplorerBarControl.ActiveReport = selectedReport;
                _control.ShowReport(selectedReport);
            }
            else
            {
                _reportsExplorerBarControl.ActivateFirstReport();
            }
        }

        public void UpdateActiveReport()
        {
            // With no active report the view shows the list, or an empty state when there are no
            // child reports; in every case it publishes how many reports are selected.
            if (_reportsExplorerBarControl.ActiveReport == null)
            {
                // A null and an empty ChildReports both lead to the empty state.
                var reports = _reportsExplorerBarControl.ChildReports?.ToArray();
                if (reports != null && reports.Length > 0)
                {
                    _control.ShowReportList(reports, _reportsExplorerBarControl.SelectedGroupByCategory);
                    // The count is read after the show call because SelectedReports branches on
                    // which mode the control is in.
                    _eventAggregator.Publish(new SelectedReportsChangedEvent(SelectedReports().Length));
                }
                else
                {
                    _control.ShowNoReports();
                    _eventAggregator.Publish(new SelectedReportsChangedEvent(SelectedReports().Length));
                }
            }
            else
            {
                _control.ShowReport(_reportsExplorerBarControl.ActiveReport);
                _eventAggregator.Publish(new SelectedReportsChangedEvent(SelectedReports().Length));
            }
        }

        /// <summary>
        /// Only the first call builds the control; later calls return the same instance. Both
        /// controls must exist before LoadReports, which otherwise returns before touching the UI,
        /// and UpdateActiveReport then picks the display mode.
        /// </summary>
        public override IInternalUIControl GetControl()
        {
            if (_control == null)
            {
                _control = new ReportViewPartControl();

                _control.ReportListControl.SetEventAggregator(_eventAggregator);
                var view = _studioWindow.Views["ReportsView"];
                _reportsExplorerBarControl = view.GetExplorerBarControl() as ReportsExplorerBarControl;

                // The context menu ids must match the Id values of the action metadata classes,
                // such as "DeleteReportAction".
                var contextMenu = CommandBars.CreateContextMenu("ReportsView_ReportViewPart_ContextMenu", _control.ReportListControl.List.Body);
                contextMenu.Add("PrintReportAction");
                contextMenu.Add("SaveReportAsAction");
                contextMenu.Add("DeleteReportAction");

                LoadReports();
                UpdateActiveReport();
            }
            return _control;
        }

        /// <summary>
        /// The filter lists the report's formats in array order, so the 1-based FilterIndex the
        /// user ends on maps to formats[FilterIndex - 1]; with formats [A, B] the filter is "A|B",
        /// and choosing the second entry gives index 2 and format B. Cancelling saves nothing, and
        /// save errors go to the exception handling service instead of propagating.
        /// </summary>
        private void SaveReportAs(IReport report)
        {
            using (var saveFileDialog = new SaveFileDialog())
            {
                var formats = report.AvailableFormats;
                saveFileDialog.Filter = CreateReportFormatsFileFilter(formats);
                // WinForms FilterIndex is 1-based, so 1 preselects the first format.
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.Title = StringResources.ReportsView_SaveReportAsDialog_Title;

                DialogResult result = saveFileDialog.ShowDialog(_studioWindow.DefaultOwnerWindow);
                if (result == DialogResult.OK)
                {
                    try
                    {
                        var selectedFormat = formats[saveFileDialog.FilterIndex - 1];
                        report.SaveAs(saveFileDialog.FileName, selectedFormat);
                    }
                    catch (Exception ex)
                    {
                        _exceptionHandlingService.HandleException(ex, StringResources.ReportsView_ErrorSavingReport);
                    }
                }
            }
        }

        /// <summary>
        /// The user picks a folder and a single format in the dialog, and the saving itself runs
        /// later in a scheduled SaveReportsJobRequest backed by real file-system wrappers;
        /// cancelling schedules nothing.
        /// </summary>
        public void SaveReportsAs(IReport[] reports)
        {
            using (var saveReportsAsDialog = new SaveReportsAsDialog(_messageService))
            {
                saveReportsAsDialog.Reports = reports;

                var dialogResult = saveReportsAsDialog.ShowDialog(_studioWindow.DefaultOwnerWindow);

                if (dialogResult != DialogResult.OK)
                {
                    return;
                }

                var jobRequest = new SaveReportsJobRequest(
                    reports,
                    saveReportsAsDialog.TargetLocation,
                    saveReportsAsDialog.SelectedReportFormat,
                    new DirectoryWrapper(),
                    new PathWrapper(),
                    new FileWrapper());

                _jobService.ScheduleJob(jobRequest);
            }
        }

        /// <summary>
        /// Joins each format's FileFilter with '|' between entries and no trailing separator; an
        /// empty array yields an empty string.
        /// </summary>
        private static string CreateReportFormatsFileFilter(ReportFormat[] formats)
        {
            var fileFormatFilter = new System.Text.StringBuilder();

            for (var i = 0; i < formats.Length; i++)
            {
                fileFormatFilter.Append(formats[i].FileFilter);
                if (i < formats.Length - 1)
                {
                    fileFormatFilter.Append('|');
                }
            }

            return fileFormatFilter.ToString();
        }
    }
}
