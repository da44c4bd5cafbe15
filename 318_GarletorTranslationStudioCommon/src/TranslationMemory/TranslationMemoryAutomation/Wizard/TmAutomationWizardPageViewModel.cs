/*
 * Drives the wizard's single job page: it runs the shared job requests, frames the run in the
 * shared log and reacts when the user asks for job details. SetSharedData must run first, because
 * it supplies the log writer that OnJobStarting, OnJobFinished and the log file command use. When
 * the job finishes, the log gets a footer and is flushed. An editor event is then published if the
 * requests include an upgrade request with a URI. Job details open a backup dialog, a message or
 * the exception handler, depending on the job's status.
 */
using System.IO;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.UI;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Wizard
{
    internal class TmAutomationWizardPageViewModel : AbstractWizardPageJobViewModel<TmAutomationSharedWizardData>
    {
        /// <summary>
        /// Not readonly because it is only known once SetSharedData runs; it is null until then.
        /// </summary>
        private ILogWriter _logWriter;
        private readonly IMessageService _messageService;
        private readonly IProcessStarter _processStarter;
        private readonly IFile _file;
        private readonly IExceptionHandlingService _exceptionHandlingService;

        public TmAutomationWizardPageViewModel(
            IJobService jobService,
            IJobRequestFactory<TmAutomationSharedWizardData> jobRequestFactory,
            IDisplayService displayService,
            IMessageService messageService,
            IProcessStarter processStarter,
            IFile file,
            IExceptionHandlingService exceptionHandlingService)
            : base(jobService, jobRequestFactory, displayService)
        {
            ShowErrorDetailsText = StringResources.Wizard_TmAutomation_ViewLogFile;
            // Here the error-details link opens the shared log file; OpenLogFileCanExecute decides
            // when it is enabled.
            CommandShowErrorDetails = new DelegateCommand(OpenLogFileExecute, OpenLogFileCanExecute);
            ShowJobDetailsColumn = true;

            _messageService = messageService;
            _processStarter = processStarter;
            _file = file;
            _exceptionHandlingService = exceptionHandlingService;
        }

        public override string HelpId => "TranslationMemoryAutomation_TranslationMemoryAutomationSupport";

        public override void SetSharedData(TmAutomationSharedWizardData data)
        {
            base.SetSharedData(data);
            PageTitle = data.PageResources.PageTitle;
            PageDescription = data.PageResources.PageDescription;
            _logWriter = data.LogWriter;
        }

        protected override void OnJobStarting(IJobRequest[] jobRequests)
        {
            base.OnJobStarting(jobRequests);

            _logWriter.WriteTitle(StringResources.WizardControl_UpdateTranslationMemoriesStarted);
            // The working folder logged is the folder that holds the log file, taken from
            // LogFilePath.
            _logWriter.WriteNameValuePairs(new[] { StringResources.WizardControl_WorkingFolder, Path.GetDirectoryName(_logWriter.LogFilePath) });
            _logWriter.WriteLines(2);
        }

        protected override void OnJobFinished(IJob job)
        {
            base.OnJobFinished(job);

            _logWriter.WriteLine();
            _logWriter.WriteTitle(StringResources.WizardControl_UpdateTranslationMemoriesFinished);
            _logWriter.WriteLines(2);
            // Flushes so the footer is written out before NotifySubscribers runs.
            _logWriter.Flush();
            
            NotifySubscribers();
        }

        protected override void OnShowJobDetails(WorkItem workItem)
        {
            base.OnShowJobDetails(workItem);

            // Work items that are not a JobItem get only the base handling.
            var jobItem = workItem as JobItem;
            if (jobItem == null)
            {
                return;
            }

            var job = jobItem.Job;
            // Statuses other than these three produce no message.
            switch (job.Status)
            {
                case JobStatus.Completed:
                    // A completed backup opens a dialog bound to its request; any other completed
                    // request shows its JobMessage if it implements API.IJobDetails and the
                    // message is non-null, and a generic completed text otherwise.
                    var jobRequest = job.Request as BackupTranslationMemoryJobRequest;
                    if (jobRequest != null)
                    {
                        var data = new TmAutomationBackupData { JobRequest = jobRequest };
                        _displayService.ShowDialog<IWindow<TmAutomationBackupData>, TmAutomationBackupData>(data);
                    }
                    else
                    {
                        _messageService.ShowInformation((job.Request as API.IJobDetails)?.JobMessage ?? StringResources.WizardControl_ProcessCompleted);
                    }
                    break;
                case JobStatus.Cancelled:
                    _messageService.ShowWarning(StringResources.WizardControl_ProcessWasCancelled);
                    break;
                case JobStatus.Failed:
                    // A failed job passes its stored exception to the exception handling service
                    // with a generic processing-error caption.
                    _exceptionHandlingService.HandleException(job.Exception, StringResources.WizardControl_ErrorOccurredWhileProcessing);
                    break;
            }
        }

        private void OpenLogFileExecute()
        {
            // The log file's existence is checked on every click; if it is missing, an error
            // message is shown instead of opening the file.
            if (_file.Exists(_logWriter.LogFilePath))
            {
                _processStarter.OpenFile(_logWriter.LogFilePath);
            }
            else
            {
                _messageService.ShowError(StringResources.WizardControl_FilePathError);
            }
        }

        private bool OpenLogFileCanExecute()
        {
            // Enabled only while no job is running.
            return !IsRunning;
        }

        private void NotifySubscribers()
        {
            // GetType equality matches only the exact UpgradeTranslationMemoryJobRequest type, not
            // subclasses, and only the first such request in the list is used.
            var updateTranslationMemoryJobRequest =
                _model.JobRequests.FirstOrDefault(a => a.GetType() == typeof(UpgradeTranslationMemoryJobRequest));
            var updateTranslationMemoryRequest = updateTranslationMemoryJobRequest as UpgradeTranslationMemoryJobRequest;
            var tmUri = updateTranslationMemoryRequest?.Uri;
            // No event is published when there is no upgrade request or its Uri is null; otherwise
            // the URI is sent in an EditorUpgradeTranslationMemoryEvent.
            if (tmUri == null)
            {
                return;
            }     
            _model.EventAggregator.Publish(new Api.Editor.Events.EditorUpgradeTranslationMemoryEvent(tmUri));
        }
    }
}
