/*
 * Drives the last page of the batch processing wizard: it runs the batch job, shows its progress
 * as a list of work items and, once the job is submitted, runs any follow-up step the chosen task
 * needs. CreateWorkItems turns a compound job into one row per task template, or one row per job
 * that carries no task. OnJobStarting keeps the ExecuteTasksJobRequest and its task, so that a
 * later cancel of the compound job can be passed on to a running task. Submit saves the project
 * and, for some templates, offers to open output folders or retrofit views. Cleanup disposes the
 * kept request and clears finished jobs from the shared tracker.
 */
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.Alignment;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Extensions;
using Garletor.TranslationStudio.Common.BatchProcessing.Retrofit;
using Garletor.TranslationStudio.Common.Server;
using Garletor.TranslationStudio.Common.Server.Dialogs;
using Garletor.TranslationStudio.Common.Tasks;
using Garletor.TranslationStudio.Common.Telemetry;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
    class FinalPageViewModel : AbstractWizardPageJobViewModel<IBatchProcessingSharedData>
    {
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IBatchTasksWizardTelemetryService _batchTelemetryService;
        private readonly IMessageService _messageService;
        private readonly IDirectory _directory;
        private readonly IProcessStarter _processStarter;
        private readonly IGotoRetrofitAlignment _gotoRetrofitAlignment;
        private readonly IBatchProcessingJobTracker _jobTracker;
        /// <summary>
        /// Set in OnJobStarting and disposed both when it is replaced and in Cleanup.
        /// </summary>
        private ExecuteTasksJobRequest _executeTasksJobRequest;
        /// <summary>
        /// Assigned only when a start finds an ExecuteTasksJobRequest, so a start without one keeps
        /// the earlier task.
        /// </summary>
        private IAutomaticCollaborativeTask _task;

        public FinalPageViewModel(IJobService jobService, IJobRequestFactory<IBatchProcessingSharedData> jobRequestFactory, Platform.Interfaces.Services.IDisplayService displayService, IExceptionHandlingService exceptionHandlingService,
                                  IBatchTasksWizardTelemetryService batchTelemetryService, IMessageService messageService, IDirectory directory, IProcessStarter processStarter, IGotoRetrofitAlignment gotoRetrofitAlignment, IBatchProcessingJobTracker jobTracker)
            : base(jobService, jobRequestFactory, displayService)
        {
            _exceptionHandlingService = exceptionHandlingService;
            _batchTelemetryService = batchTelemetryService;
            _messageService = messageService;
            _directory = directory;
            _processStarter = processStarter;
            _gotoRetrofitAlignment = gotoRetrofitAlignment;
            _jobTracker = jobTracker;
            PageTitle = StringResources.BatchProcessingWizard_FinalPage_Name;
            PageDescription = StringResources.BatchProcessingWizard_FinalPage_Description;
            Icon = ImageResources.BatchProcessing.ToImageSource();

            CommandRestartPreparation = new RelayCommand(CommandRestartPreparationExecute);
            CommandShowResults = new RelayCommand(CommandShowResultsExecute);
        }

        public override string HelpId => "Batch_Processing_Wizard_Performing_Tasks";

        public ICommand CommandRestartPreparation { get; }
        public ICommand CommandShowResults { get; }

        /// <summary>
        /// The attribute recomputes this when the selection changes; OnJobStatusChanged raises it
        /// by hand because a task can finish while the selection stays the same.
        /// </summary>
        [DependsUpon("SelectedWorkItem")]
        public bool CanShowResults
        {
            get
            {
                // A task row has results only after its task ends as Completed,
                // CompletedWithErrors or VoidTask; InProgress and any other status give false.
                if (SelectedWorkItem is TaskWorkItem taskWorkItem)
                {
                    var task = taskWorkItem.Task;
                    return task.Status == TaskStatus.Completed
                        || task.Status == TaskStatus.CompletedWithErrors
                        || task.Status == TaskStatus.VoidTask;
                }

                if (SelectedWorkItem is JobItem jobItem)
                {
                    // A request that reports its own results decides alone, so such a job that
                    // failed with no errors and no warnings gives false and never reaches the
                    // Failed check below.
                    if (jobItem.Job.Request is IJobRequestWithStatusAndResults requestWithStatusAndResults)
                    {
                        return requestWithStatusAndResults.ExecutionResult.HasErrors ||
                               requestWithStatusAndResults.ExecutionResult.HasWarnings;
                    }

                    if (jobItem.Job.Status == JobStatus.Failed)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public bool CanRestartPreparation
        {
            get => Get<bool>("CanRestartPreparation");
            set => Set("CanRestartPreparation", value);
        }

        public override void Cleanup()
        {
            // The tracker is cleared before base cleanup, so finished jobs added in
            // CreateWorkItems don't outlive the page.
            _executeTasksJobRequest?.Dispose();
            _jobTracker.RemoveFinishedJobs();
            base.Cleanup();
        }

        protected override void OnJobStarting(IJobRequest[] jobRequests)
        {
            base.OnJobStarting(jobRequests);
            // A restart through CommandRestartPreparation starts a new job, so the earlier request
            // is disposed before its reference is replaced.
            _executeTasksJobRequest?.Dispose();
            // Only the first matching request is kept; with none, the field becomes null.
            _executeTasksJobRequest = jobRequests.OfType<ExecuteTasksJobRequest>().FirstOrDefault();
            if (_executeTasksJobRequest != null)
            {
                _task = _executeTasksJobRequest.Task;
            }
        }

        protected override ObservableCollection<WorkItem> CreateWorkItems(ICompoundJob compoundJob)
        {
            // Registering here lets Cleanup remove the job once it has finished.
            _jobTracker.AddJob(compoundJob);

            var taskItems = new List<WorkItem>();

            foreach (var job in compoundJob.Jobs)
            {
                // Each task template becomes its own row; for example, a complex task with two
                // subtasks holding 2 and 3 templates gives 5 TaskWorkItems.
                if (job.Request is IAutomaticCollaborativeTaskAware requestWithTask)
                {
                    if (requestWithTask.Task is IComplexTask complexTask)
                    {
                        foreach (var task in complexTask.SubTasks)
                        {
                            if (!(task is IAutomaticTask automaticTask))
                            {
                                // A single non-automatic subtask aborts building the whole list.
                                throw new ArgumentException("Only automatic tasks are supported.");
                            }
                            taskItems.AddRange(GetTaskItems(automaticTask));
                        }
                    }
                    else
                    {
                        taskItems.AddRange(GetTaskItems(requestWithTask.Task));
                    }
                }
                else
                {
                    // Jobs with no task get one row, whose results come from the job request or
                    // the job exception.
                    taskItems.Add(new JobItem(job));
                }
            }

            return new ObservableCollection<WorkItem>(taskItems);
        }

        public override bool Submit()
        {
            if (!base.Submit())
            {
                return false;
            }

            // The project is saved whatever the job outcome, once the base page accepts the
            // submit.
            _model.Project.Save();

            // Handling for tasks that complete the project work flow.
            if (_job != null && _job.IsFinished && _job.Status == JobStatus.Completed && _model.TaskTemplate != null)
            {
                if (_model.TaskTemplate.Id == "Garletor.ProjectApi.AutomaticTasks.ExportForReview")
                {
                    var exportForReviewSettings = _model.Project.Settings.GetSettingsGroup<ExportForReviewTaskSettings>();
                    // An empty stored location falls back to the project's default external review
                    // folder.
                    var location = exportForReviewSettings.Location.Value;
                    if (string.IsNullOrEmpty(location))
                    {
                        location = ExportForReviewTaskSettings.GetDefaultExternalReviewFolder(_model.Project);
                    }
                    OpenExportFolder(StringResources.BatchProcessing_OpenExportForReviewFolder, location);
                }
                else if (_model.TaskTemplate.Id == "Garletor.ProjectApi.AutomaticTasks.Retrofit")
                {
                    // Only the follow-up views open here; whether they do depends on the project's
                    // retrofit settings.
                    RunRetrofitAfterBatchProcessing(); 
                }
                else if (_model.TaskTemplate.Id == "Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation")
                {
                    // This offers the folder of all translatable files, not only the selected
                    // ones.
                    var targetTranslationsFiles = _model.TranslatableFiles;
                    targetTranslationsFiles.PromptOpenContainingFolder(StringResources.BatchProcessing_OpenExportForReviewFolder);
                }

                // add telemetry record for batch tasks
                _batchTelemetryService.RecordBatchTasksTelemetryData(_model.TaskTemplate, _model.Project.ProjectType);
            }

            return true;
        }        

        private void OpenExportFolder(string openExportFolderQuestion, string exportFolder)
        {
            // A missing or empty folder skips the question with no message.
            if (string.IsNullOrEmpty(exportFolder) || !_directory.Exists(exportFolder))
            {
                return;
            }    
            
            if (_messageService.AskYesNoQuestion(openExportFolderQuestion) == Buttons.Yes)
            {
                _processStarter.Start(exportFolder);
            }
        }

        private void RunRetrofitAfterBatchProcessing()
        {
            var retrofitSettings = _model.Project.Settings.GetSettingsGroup<RetrofitSettings>();
            // Review of the reverse alignment is offered only when the pause setting is on.
            if (!retrofitSettings.PauseToReviewReverseAlignment.Value)
            {
               return;
            }

            // Only files with a retrofit path count; for example, three selected files with one
            // empty path give two paths, which opens the folder view.
            var retrofitPaths = _model.SelectedTranslatableFiles.Select(x =>
                    x.Settings.GetSettingsGroup<RetrofitSettings>().RetrofitPath.Value)
                .Where(x => !string.IsNullOrEmpty(x)).ToArray();
            
            if (retrofitPaths.Count() > 1)
            {
                _messageService.ShowInformation(StringResources.RetrofitWizard_GotoRetrofitFolder, StringResources.RetrofitWizard_GotoRetrofitFolder_Title);
                _gotoRetrofitAlignment.GotoRetrofitFolder(retrofitPaths);
            }
            else if (retrofitPaths.Count() == 1)
            {
                _messageService.ShowInformation(StringResources.RetrofitWizard_GotoRetrofitAlignment, StringResources.RetrofitWizard_GotoRetrofitAlignment_Title);
                _gotoRetrofitAlignment.OpenRetrofitAlignment(retrofitPaths[0]);
            }            
        }

        protected override void OnJobStatusChanged(ICompoundJob job, IJob childJob)
        {
            base.OnJobStatusChanged(job, childJob);
            RaisePropertyChanged("CanShowResults");
            // Restart is allowed only after the whole compound job failed or was cancelled; a null
            // job disables it.
            CanRestartPreparation = job != null && (job.Status == JobStatus.Failed || job.Status == JobStatus.Cancelled);
            
            PropagateCancellation(job);
        }

        protected override void OnJobFinished(IJob job)
        {
            base.OnJobFinished(job);

            foreach (var workItem in WorkItems)
            {
                // Every row is shown as 100 percent on finish, whether the job succeeded, failed
                // or was cancelled.
                workItem.PercentComplete = 100;
            }
        }

        private void PropagateCancellation(ICompoundJob job)
        {
            if (job.Status != JobStatus.Cancelling && job.Status != JobStatus.Cancelled)
            {
                return;
            }

            // Only a task still InProgress is cancelled; with no task kept, the null check skips
            // the call.
            if (_task?.Status == TaskStatus.InProgress)
            {
                _task.Cancel();
            }
        }

        private void CommandRestartPreparationExecute()
        {
            StartJob();
        }

        private void CommandShowResultsExecute()
        {
            if (SelectedWorkItem is TaskWorkItem taskWorkItem)
            {
                // Task details open modeless with Show, while job results below open modal and are
                // disposed when closed.
                var dialog = new ScheduledTaskDetailsDialog
                {
                    AllowTaskFileOpen = true,
                    ScheduledTask = taskWorkItem.Task
                };
                dialog.Show(GetOwner());
            }
            else if (SelectedWorkItem is JobItem jobItem)
            {
                if (jobItem.Job.Request is IJobRequestWithStatusAndResults requestWithStatusAndResults)
                {
                    using (var dialog = new ProjectOperationDialog(requestWithStatusAndResults.StatusDescription, requestWithStatusAndResults.ExecutionResult, "PublishProjectOperation_Results"))
                    {
                        dialog.ShowDialog(GetOwner());
                    }
                }
                else
                {
                    // Jobs without a results-aware request pass their exception, which may be
                    // null, to the handling service.
                    _exceptionHandlingService.HandleException(jobItem.Job?.Exception);
                }
            }
        }

        private static List<TaskWorkItem> GetTaskItems(IAutomaticTask task)
        {
            var taskTemplates = new List<TaskWorkItem>();
            // One row per template index, so the row can point at its template inside the shared
            // task.
            for (var i = 0; i < task.TaskTemplates.Length; i++)
            {
                taskTemplates.Add(new TaskWorkItem(task, i));
            }
            return taskTemplates;
        }
    }
}
