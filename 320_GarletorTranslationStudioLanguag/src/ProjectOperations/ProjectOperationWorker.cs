/*
 * Background job that runs a project operation and then updates the UI when it succeeds. Execute
 * blocks on the operation, and a continuation marshals the supplied updateUI callback onto the UI
 * thread. AfterExecute runs after the job: it reports any exception unless the job was cancelled,
 * and it removes the project from the set of downloads in progress.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;


namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public class ProjectOperationWorker : AbstractJobRequest
    {
        private readonly Action<IProjectManagementService, IProject> _updateUI;
        private readonly IProjectOperation _setCurrentProjectOperation;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IProject _project;
        private readonly IProjectManagementService _projectManagementService;
        

        /// <summary>
        /// The job title is formatted from the project object's string form; the caller supplies
        /// the UI callback as a delegate.
        /// </summary>
        public ProjectOperationWorker(IProject project, IProjectOperation setCurrentProjectOperation,IExceptionHandlingService exceptionHandlingService, IProjectManagementService projectManagementService, Action<IProjectManagementService, IProject> updateUI) : base(string.Format(StringResources.DownloadProject_FromLanguageCloud, project), true)
        {

            _setCurrentProjectOperation = setCurrentProjectOperation;
            _exceptionHandlingService = exceptionHandlingService;
            _project = project;
            _updateUI = updateUI;
            _projectManagementService = projectManagementService;

            // Marks the job as a background job.
            IsBackground = true;
        }

        public override void Execute(IJobExecutionContext context)
        {
            // Wait blocks until the operation task completes and wraps any failure in an
            // AggregateException; it does not wait for the continuation that updates the UI.
            ExecuteAsync(context).Wait();
        }

        private Task<IProjectOperationResult> ExecuteAsync(IJobExecutionContext context)
        {
            // Reports 30 percent progress before the operation starts.
            context.ReportProgress(30);
            
            var downlodProjectTask =  _setCurrentProjectOperation.ExecuteAsync(_project, "ProjectOperation_SetCurrentProject");
            // The continuation runs after the operation task finishes and calls updateUI only when
            // the result reports success.
            downlodProjectTask.ContinueWith(a =>
            {
                if (downlodProjectTask.Result.IsSuccesful)
                {
                    // Invoke runs the callback synchronously on the UI thread, because updateUI
                    // works with UI-bound project management state.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        _updateUI(_projectManagementService, _project);
                    });
                }
            });
            // Returns the operation task, not the continuation, so the UI update may still be
            // pending when Execute returns.
            return downlodProjectTask;
        }

        public override void AfterExecute(IJob job)
        {
            // A cancelled job's exception is not reported; every other status passes job.Exception
            // to the handling service.
            if (job.Status != JobStatus.Cancelled)
            {
                _exceptionHandlingService.HandleException(job.Exception);
            }

            // Runs for every status so the project, keyed by its Guid string, no longer counts as
            // currently downloading; a missing key is ignored.
            _projectManagementService.ProjectsCurrentlyDownloading.TryRemove(_project.Guid.ToString(), out _);


        }

    }
}
