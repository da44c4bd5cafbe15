/*
 * Starts publishing a project to a server as a job and turns the outcome of the publish operation
 * into progress or a failure. Execute checks the server URI and organisation path, subscribes a
 * Progress handler that reports progress and forwards cancellation, runs the operation, and then
 * acts on the status it ends with. Unlike PublishProjectJobRequest, every unexpected exception
 * here becomes a PublishProjectOperationFailedException, so problems fail the job instead of
 * showing a warning.
 */
using System;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Server;


namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
    public class UploadProjectJobRequest : AbstractJobRequest, IProjectPublishOperationJobRequest
    {
        private readonly IProject _project;
        private readonly ILogger _logger;
        public UploadProjectJobRequest(IProject project, ILogger logger)
            : base(
                string.Format(StringResources.PublishProjectJobRequest_ScheduleProject, project.Name), true)
        {
            _project = project;
            _logger = logger;
        }

        /// <summary>
        /// Read from the project on every access rather than captured at construction.
        /// </summary>
        public IPublishProjectOperation ProjectPublishOperation => _project.PublishProjectOperation;
        public override void Execute(IJobExecutionContext context)
        {
            try
            {
                _logger.LogInformation($"Executing UploadProjectJobRequest for project {_project.Guid} with server {_project.PublishProjectOperation.ServerUri}");
                if (_project.PublishProjectOperation.ServerUri == null)
                {
                    throw new ArgumentNullException("serverUri");
                }

                if (string.IsNullOrEmpty(_project.PublishProjectOperation.OrganizationPath))
                {
                    throw new ArgumentNullException("organizationPath");
                }

                // The handler is attached before Execute is called, so progress raised while the
                // operation runs reaches the job.
                _project.PublishProjectOperation.Progress += (_, e) =>
                {
                    // A null or empty description becomes an empty string, so the reported message
                    // is never null.
                    var message = !string.IsNullOrEmpty(_project.PublishProjectOperation.CurrentOperationDescription)
                        ? _project.PublishProjectOperation.CurrentOperationDescription
                        : "";

                    context.ReportProgress(_project.PublishProjectOperation.PercentComplete, message);

                    if (context.CancelRequested)
                    {
                        // Cancel is not requested again once the event already reports Cancelled
                        // or RolledBack.
                        if (e.Status != PublicationStatus.Cancelled && e.Status != PublicationStatus.RolledBack)
                        {
                            _project.PublishProjectOperation.Cancel();
                        }
                    }
                };

                _project.PublishProjectOperation.Execute();

                switch (_project.PublishProjectOperation.Status)
                {
                    case PublicationStatus.Failed:
                        throw PublishProjectOperationFailedException.Create(_project.PublishProjectOperation,
                            StringResources.PublishProject_Failed);

                    // Scheduled is reported as a finished upload at 100 percent. Completed and
                    // other unlisted statuses fall through without a report.
                    case PublicationStatus.Scheduled:
                        context.ReportProgress(100, StringResources.PublishProject_UploadComplete);
                        break;

                    case PublicationStatus.RolledBack:
                        _project.PublishProjectOperation.Rollback();
                        return;
                }

                // A cancel requested after Execute returned is forwarded once more here, unless a
                // RolledBack status already returned.
                if (context.CancelRequested)
                {
                    _project.PublishProjectOperation.Cancel();
                }
            }
            catch (PublishProjectOperationFailedException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Error on UploadProjectJobRequest for project {_project.Guid} with server" +
                    $" {_project.PublishProjectOperation.ServerUri}");
                // Argument errors and any other failure are logged and rethrown as the failure
                // exception, whose message follows the ErrorCount rule of Create.
                throw PublishProjectOperationFailedException.Create(_project.PublishProjectOperation,
                    StringResources.PublishProject_Failed);
            }
        }
    }
}
