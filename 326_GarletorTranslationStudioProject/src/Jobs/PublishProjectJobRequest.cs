/*
 * Runs the publishing of a project to a server as a job that polls the project's publish operation
 * until it reaches a final status. Execute first requires a server URI and an organisation path,
 * then loops: each pass either asks the operation to cancel or refreshes it, reports its progress
 * and acts on its status, sleeping between passes with a delay that grows over time. A completed
 * publication raises a ProjectPublishedEvent, a cancelled or rolled-back one is rolled back, and a
 * failed one throws PublishProjectOperationFailedException, whose Create method picks the message
 * from the operation result.
 */
using System;
using System.Linq;
using System.Threading;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.ProjectServerPlugin.Events;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Jobs
{
    /// <summary>
    /// Wraps one project's publish operation; the job title is built from the project name.
    /// </summary>
    public class PublishProjectJobRequest : AbstractJobRequest, IProjectPublishOperationJobRequest2
    {
        private readonly IStudio _studio;
        private readonly IMessageService _messageService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILogger _logger;
        private readonly IProject _project;
        /// <summary>
        /// Taken from project.PublishProjectOperation once in the constructor, so every later poll
        /// works on that same object.
        /// </summary>
        public IPublishProjectOperation ProjectPublishOperation { get; }
        /// <summary>
        /// Holds the last CurrentOperationDescription seen on a refresh pass; it stays empty until
        /// the first refresh.
        /// </summary>
        public string Status { get; private set; } = "";
        public IExecutionResult ExecutionResult => ProjectPublishOperation.Result;
        public string StatusDescription => ProjectServerUtil.GetPublicationStatusDescription(ProjectPublishOperation);

        public PublishProjectJobRequest(IProject project, IStudio studio, IMessageService messageService,
            IEventAggregator eventAggregator, ILogger logger)
            : base(
                string.Format(StringResources.PublishProjectJobRequest_PublishProject, project.Name), true)
        {
            ProjectPublishOperation = project.PublishProjectOperation;

            _studio = studio;
            _messageService = messageService;
            _eventAggregator = eventAggregator;
            _logger = logger;
            _project = project;

            _logger.LogInformation($"Creating PublishProjectJobRequest for project {_project.Guid} with server {ProjectPublishOperation.ServerUri}");
        }

        public override void Execute(IJobExecutionContext context)
        {
            try
            {
                _logger.LogInformation($"Executing PublishProjectJobRequest for project {_project.Guid} with server {ProjectPublishOperation.ServerUri}");
                // These argument exceptions are not rethrown: the general catch below logs them
                // and shows the undetermined-status warning, so Execute returns without failing.
                if (ProjectPublishOperation.ServerUri == null)
                {
                    _logger.LogError(new ArgumentNullException("serverUri"), "Server Uri was null");
                    throw new ArgumentNullException("serverUri");
                }

                if (string.IsNullOrEmpty(ProjectPublishOperation.OrganizationPath))
                {
                    _logger.LogError(new ArgumentNullException("organizationPath"), "organizationPath was null");
                    throw new ArgumentNullException("organizationPath");
                }
                // Polling starts at 500 ms; on every 60th pass the delay doubles while it is below
                // 32000, so it becomes 1000 at pass 60 and 2000 at 120, and reaches 32000 at pass
                // 360, after which it stays there.
                var tries = 1;
                var sleepValue = 500;
                while (true)
                {
                    _logger.LogInformation($"Sleep value {sleepValue}; sleep max is 32000");
                    _logger.LogInformation($"Counter value {tries};");

                    // to throttle the requests
                    if (tries % 60 == 0)
                    {
                        if (sleepValue < 32000)
                        {
                            sleepValue = 2 * sleepValue;
                        }
                    }

                    // While cancel is requested and the operation is not yet Canceling, Cancelled
                    // or RolledBack, a pass calls Cancel instead of refreshing; once it is
                    // Canceling, the passes refresh until the server status moves on.
                    if (context.CancelRequested &&
                        ProjectPublishOperation.Status != PublicationStatus.Canceling &&
                        ProjectPublishOperation.Status != PublicationStatus.Cancelled &&
                        ProjectPublishOperation.Status != PublicationStatus.RolledBack)
                    {
                        // A cancelling pass skips the refresh, the progress report and the status
                        // switch, and goes straight to the sleep.
                        ProjectPublishOperation.Cancel();
                    }
                    else
                    {
                        ProjectPublishOperation.Refresh();
                        Status = ProjectPublishOperation.CurrentOperationDescription;
                        context.ReportProgress(ProjectPublishOperation.PercentComplete, Status);

                        switch (ProjectPublishOperation.Status)
                        {
                            // New, InProgress, Scheduled and WaitingForSourceSave are not final,
                            // so the loop sleeps and polls again; any status not listed in this
                            // switch is handled the same way.
                            case PublicationStatus.New:
                                break;

                            case PublicationStatus.InProgress:
                                break;

                            case PublicationStatus.Scheduled:
                                break;

                            case PublicationStatus.WaitingForSourceSave:
                                break;

                            case PublicationStatus.Completed:
                            {
                                var publishedEvent = new ProjectPublishedEvent (_project);
                                // Subscribers to ProjectPublishedEvent are notified only on
                                // completion, just before the job returns.
                                _eventAggregator.Publish<ProjectPublishedEvent>(publishedEvent);
                            }
                                return;

                            // A RolledBack or Cancelled status ends the job after calling
                            // Rollback on the operation.
                            case PublicationStatus.RolledBack:
                            case PublicationStatus.Cancelled:
                                ProjectPublishOperation.Rollback();
                                return;

                            case PublicationStatus.Failed:
                                // This exception leaves Execute through the first catch clause, so
                                // a failed publication fails the job instead of showing the
                                // warning.
                                throw PublishProjectOperationFailedException.Create(ProjectPublishOperation, StringResources.PublishProject_Failed);
                        }
                    }

                    Thread.Sleep(sleepValue);
                    tries++;
                }
            }
            catch (PublishProjectOperationFailedException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Any other exception is logged and reported as an undetermined status through a
                // warning shown via _studio.Invoke, and Execute then returns normally. This
                // includes the argument checks above and errors from Refresh or Cancel.
                _logger.LogError(ex, "exception on get status");
                _studio.Invoke(new Action(() => _messageService.ShowWarning(StringResources.PublishProject_StatusUndetermined)), null);
            }
        }
    }

    /// <summary>
    /// Signals a failed publication; its message is chosen by Create.
    /// </summary>
    public class PublishProjectOperationFailedException : Exception
    {
        public PublishProjectOperationFailedException(string message) : base(message)
        {
        }

        public static PublishProjectOperationFailedException Create(IPublishProjectOperation packageOperation, string genericErrorMessage)
        {
            // With exactly one error in the result, the message is the text of the first
            // Error-level message; with zero or several errors the generic message is used, so an
            // ErrorCount of 3 gives genericErrorMessage.
            return packageOperation.Result.ErrorCount != 1
                ? new PublishProjectOperationFailedException(genericErrorMessage)
                : new PublishProjectOperationFailedException(packageOperation.Result.Messages
                    .FirstOrDefault(m => m.Level == MessageLevel.Error)?.Message);
        }
    }
}
