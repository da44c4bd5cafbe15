/*
 * Guards project server actions and returns false, after showing an error, at the first step that
 * fails. The steps are: ensure the user is logged on, run a server data sync as a job, check
 * server permissions through further jobs, and reject batches that contain source files.
 * SynchronizeAndCheck serves user assignment with fixed messages and the assign-files permission.
 * SynchronizeAndCheckChangePhase takes caller messages and a two-level phase permission rule.
 * Every server call goes through RunJob, whose delegates write results into captured locals that
 * the caller reads after RunJob returns.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Service
{
  public class ProjectServerSynchronizer : IProjectServerSynchronizer
  {
    private readonly IMessageService _messageService;
    private readonly IJobService _jobService;
    private readonly IExceptionHandlingService _exceptionHandlingService;
    private readonly IServerProjectService _serverProjectService;

    public ProjectServerSynchronizer(IMessageService messageService, IJobService jobService, IExceptionHandlingService exceptionHandlingService, IServerProjectService serverProjectService)
    {
      _messageService = messageService;
      _jobService = jobService;
      _exceptionHandlingService = exceptionHandlingService;
      _serverProjectService = serverProjectService;
    }

    public bool SynchronizeAndCheck(IProject project, IEnumerable<IProjectFile> files)
    {
      if (!Synchronize(project, StringResources.AssignUsersToPhaseAction_ConnectionFailedMessage, StringResources.AssignUsersToPhase_SyncFailedMessage))
      {
        return false;
      }

      // The sync-failed message is reused as the failure text if the permission job itself fails.
      if (!CheckPermissions(project, "PROJ.assignfiles", StringResources.AssignUsersToPhase_SyncFailedMessage, StringResources.AssignUsersToPhase_PermissionRequired))
      {
        return false;
      }

      if (SourceFilesExists(files))
      {
        _messageService.ShowError(StringResources.AssignUsersToPhase_NotAllowedForSourceFiles);
        return false;
      }

      return true;
    }

    public bool SynchronizeAndCheckChangePhase(IProject project, IEnumerable<IProjectFile> files,
      string connectionFailedMessage, string syncFailedMessage, string permissionRequiredMessage, string notAllowedForSourceFilesMessage)
    {
      if (!Synchronize(project, connectionFailedMessage, syncFailedMessage))
      {
        return false;
      }

      if (!HasUserPermissionToChangePhase(project, files, syncFailedMessage, permissionRequiredMessage))
      {
        return false;
      }

      if (SourceFilesExists(files))
      {
        _messageService.ShowError(notAllowedForSourceFilesMessage);
        return false;
      }

      return true;
    }

    public bool Synchronize(IProject project, string connectionFailedMessage, string syncFailedMessage)
    {
      if (!CheckCredentials(project, connectionFailedMessage))
      {
        return false;
      }

      return RunJob(job => project.ExecuteOperation("SynchronizeServerProjectDataOperation", null),
                           syncFailedMessage);
    }

    /// <summary>
    /// Schedules the delegate as a job with a no-op completion callback and maps the returned
    /// status: Cancelled gives false with no message, Failed reports the exception with
    /// failedMessage and gives false, and any other status gives true.
    /// </summary>
    public bool RunJob(ExecuteJobDelegate executeJobDelegate, string failedMessage)
    {
      var job = _jobService.ScheduleJob(
          new JobRequest(StringResources.GetLatestVersionAction_Synchronizing, executeJobDelegate, j => { }, false));

      switch (job.Status)
      {
        case JobStatus.Cancelled:
          return false;
        case JobStatus.Failed:
          _exceptionHandlingService.HandleException(job.Exception, failedMessage);
          return false;
      }

      return true;
    }

    private bool CheckPermissions(IProject project, string permissionToCheck, string syncFailedMessage, string permissionRequiredMessage)
    {
      var hasPermissions = false;
      // hasPermissions is written inside the job delegate and read after RunJob; it stays false if
      // the delegate never assigns it.
      var success = RunJob(job => hasPermissions = project.ExecuteOperation("ServerUserHasPermissionOperation", permissionToCheck).IsSuccesful, syncFailedMessage);
      if (!success)
      {
        return false;
      }

      if (!hasPermissions)
      {
        _messageService.ShowError(permissionRequiredMessage);
        return false;
      }

      return true;
    }

    private bool HasUserPermissionToChangePhase(IProject project, IEnumerable<IProjectFile> files, string syncFailedMessage, string permissionRequiredMessage)
    {
      var hasPermissions = false;
      // A user holding the any-phase permission passes at once, without the assignment check
      // below.
      var success = RunJob(job => hasPermissions = project.ExecuteOperation("ServerUserHasPermissionOperation", "PROJ.changeanyphase").IsSuccesful, syncFailedMessage);

      if (!success)
      {
        return false;
      }

      if (hasPermissions)
      {
        return true;
      }

      // Otherwise the current-phase permission is required, and the user must also be an assignee
      // of every current assignment on every file; a file without a current assignment passes.
      success = RunJob(job => hasPermissions = project.ExecuteOperation("ServerUserHasPermissionOperation", "PROJ.changecurrentphase").IsSuccesful, syncFailedMessage);

      if (!success)
      {
        return false;
      }

      if (!hasPermissions)
      {
        _messageService.ShowError(permissionRequiredMessage);
        return false;
      }

      foreach (var file in files)
      {
        foreach (var fileAssignment in file.FileAssignments)
        {
          if (fileAssignment.IsCurrentAssignment && !IsFileAssignedToProjectUser(fileAssignment, project))
          {
            _messageService.ShowError(permissionRequiredMessage);
            return false;
          }
        }
      }

      return true;
    }

    internal static bool IsFileAssignedToProjectUser(IFileAssignmentInfo fileAssignment, IProject project)
    {
      // Only the assignee's UserId is lowercased (invariant culture); ServerUserName is compared
      // as given with ordinal string equality. Example: UserId "UserX" matches ServerUserName
      // "userx".
      return fileAssignment.Assignees.Any(u => u.UserId.ToLowerInvariant() == project.ServerUserName);
    }

    private bool CheckCredentials(IProject project, string connectionFailedMessage)
    {
      // Any logon status other than LoggedOn counts as failure.
      var logonStatus = _serverProjectService.EnsureUserLoggedOn(project, true, connectionFailedMessage);
      return logonStatus == LogonStatus.LoggedOn;
    }

    private static bool SourceFilesExists(IEnumerable<IProjectFile> files)
    {
      // Only ITranslatableFile instances are inspected, cast to ILanguageFile for IsSource; any
      // other file type never counts as a source file.
      return files.Any(f => f is ITranslatableFile && ((ILanguageFile)f).IsSource);
    }
  }
}
