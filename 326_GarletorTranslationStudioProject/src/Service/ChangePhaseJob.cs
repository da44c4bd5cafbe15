/*
 * Runs a phase change on the project server as a background job for files that share one project.
 * Execute first filters out files that have no current assignment or are already in the target
 * phase. It asks the project to run the change operation for the rest, then resynchronizes server
 * data and runs a permission check, telling the user if that check fails. Whatever happens, the
 * finally block publishes a files-view refresh at once and queues a project-updated event through
 * the application dispatcher.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Service
{
  internal class ChangePhaseJob : AbstractJobRequest
  {
    private readonly IProjectFile[] _files;
    private readonly IProject _project;
    private readonly string _phase;
    private readonly string _comment;
    private readonly IExceptionHandlingService _exceptionHandlingService;
    private readonly IMessageService _messageService;
    private readonly IEventAggregator _eventAggregator;
    private readonly IApplicationDispatcher _applicationDispatcher;

    public ChangePhaseJob(IProjectFile[] files, string phase, string message, string comment, IExceptionHandlingService exceptionHandlingService, IMessageService messageService, IEventAggregator eventAggregator, IApplicationDispatcher applicationDispatcher)
      : base(message, true)
    {
      _files = files;
      // The project is taken from the first file, so files must be non-empty (an empty array
      // throws here) and every file is treated as part of that project.
      _project = _files[0].Project;
      _phase = phase;
      _comment = comment;
      _exceptionHandlingService = exceptionHandlingService;
      _messageService = messageService;
      _eventAggregator = eventAggregator;
      _applicationDispatcher = applicationDispatcher;
    }

    public override void Execute(IJobExecutionContext context)
    {
      try
      {
        // When every file is filtered out, nothing is sent to the server, but the finally block
        // still raises both refresh events.
        if (ProjectFilesToChangePhase.Any())
        {
          var operationResult = _project.ExecuteOperation("ChangeCurrentPhaseOperation", _phase, ProjectFilesToChangePhase.ToArray(), _comment);

          if (!operationResult.IsSuccesful)
          {
            // A failed result whose Result is an exception is reported and ends the job; a failed
            // result with any other Result goes on to the synchronization step.
            var exception = operationResult.Result as System.Exception;
            if (exception != null)
            {
              _exceptionHandlingService.HandleException(exception);
              return;
            }
          }

          try
          {
            _project.ExecuteOperation("SynchronizeServerProjectDataOperation", null);

            var hasMorePermissionsToChangePhase = _project.ExecuteOperation("ServerUserHasPermissionOperation", null).IsSuccesful;

            if (!hasMorePermissionsToChangePhase)
            {
              _messageService.ShowInformation(StringResources.ChangePhaseJob_PhaseChangedOk_NoMorePermissions);
            }
          }
          catch (System.Exception ex)
          {
            _exceptionHandlingService.HandleException(ex, StringResources.ChangePhaseAction_SyncFailedMessage);
          }
        }
      }
      finally
      {
        _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
        _applicationDispatcher.BeginInvoke(() => _eventAggregator.Publish(new ProjectFilesUpdatedEvent(_project.Guid)));
      }
    }

    /// <summary>
    /// Keeps files whose current assignment phase differs from _phase under current-culture
    /// case-insensitive comparison, and drops files with no current assignment. Example: target
    /// "Review" with files in "translation", "review" and none keeps only the first. As a property
    /// over a lazy query, it is re-evaluated on each access.
    /// </summary>
    private IEnumerable<IProjectFile> ProjectFilesToChangePhase => 
      _files.Select(file => new {file, currentAssigment = GetCurrentAssignmentPhase(file)}).Where(a => !string.IsNullOrEmpty(a.currentAssigment) && !a.currentAssigment.Equals(_phase, System.StringComparison.CurrentCultureIgnoreCase)).Select(a => a.file);
    

    private static string GetCurrentAssignmentPhase(IProjectFile file) =>
      file.FileAssignments.Where(item => item.IsCurrentAssignment).Select(item => item.PhaseName).FirstOrDefault();
  }
}
