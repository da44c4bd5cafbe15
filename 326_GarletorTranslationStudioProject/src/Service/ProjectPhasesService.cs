/*
 * Offers phase actions on published project files: reading a project's phases from the server, and
 * changing the phase of files, optionally checking in the user's own checked-out files first. Both
 * change paths start with the synchronizer, which syncs, checks change-phase permission and
 * rejects source files; when it returns false they stop without further messages. Work is then
 * handed to the job service, either as a single ChangePhaseJob or as a compound job that puts a
 * CheckInJob before it. Phase lists fetched by GetProjectPhases are cached per project for the
 * service's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Dtos;
using Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.View;
using Garletor.TranslationStudio.ProjectServerPlugin.Actions;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Jobs;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Service
{
  internal class ProjectPhasesService : IProjectPhasesService
  {
    private readonly IMessageService _messageService;
    private readonly IJobService _jobService;
    private readonly IExceptionHandlingService _exceptionHandlingService;
    private readonly IEventAggregator _eventAggregator;
    private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;
    private readonly IProjectServerSynchronizer _projectServerSynchronizer;
    private readonly IApplicationDispatcher _applicationDispatcher;
    private readonly ISelectedCheckInFileCondition _selectedCheckInFileCondition;

    /// <summary>
    /// Maps a project Guid to the phase list fetched for it; entries are added by GetProjectPhases
    /// and never removed or refreshed in this class.
    /// </summary>
    private readonly Dictionary<Guid, ProjectPhaseInfo[]> _cacheProjectPaseInfo;

    public ProjectPhasesService(
      IMessageService messageService, 
      IJobService jobService, 
      IExceptionHandlingService exceptionHandlingService, 
      IEventAggregator eventAggregator, 
      IProjectServerCommuteClientFactory projectServerCommuteClientFactory, 
      IProjectServerSynchronizer projectServerSynchronizer,
      IApplicationDispatcher applicationDispatcher,
      ISelectedCheckInFileCondition selectedCheckInFileCondition)
    {
      _messageService = messageService;
      _jobService = jobService;
      _exceptionHandlingService = exceptionHandlingService;
      _eventAggregator = eventAggregator;
      _projectServerCommuteClientFactory = projectServerCommuteClientFactory;
      _projectServerSynchronizer = projectServerSynchronizer;
      _applicationDispatcher = applicationDispatcher;
      _selectedCheckInFileCondition = selectedCheckInFileCondition;
      _cacheProjectPaseInfo = new Dictionary<Guid, ProjectPhaseInfo[]>();
    }

    public ProjectPhaseInfo[] GetProjectPhases(IProject project)
    {
      // Only the first call per project contacts the server; later calls return the stored array,
      // so phase changes made on the server afterwards are not seen by this instance.
      if (!_cacheProjectPaseInfo.ContainsKey(project.Guid))
      {
        var commuteClient = _projectServerCommuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
        _cacheProjectPaseInfo[project.Guid] = commuteClient.GetProjectPhases(project.Guid);
      }

      return _cacheProjectPaseInfo[project.Guid];
    }

    public void ChangeFilesPhase(string phase, IProjectFile[] projectFiles, IProject project, string comment = null)
    {
      if (!_projectServerSynchronizer.SynchronizeAndCheckChangePhase(
            project, 
            projectFiles, 
            StringResources.ChangePhaseAction_ConnectionFailedMessage, 
            StringResources.ChangePhaseAction_SyncFailedMessage, 
            StringResources.ChangePhaseAction_PermissionRequired, 
            StringResources.ChangePhaseAction_NotAllowedForSourceFiles))
      {
        return;
      }

      // One file selects the singular job message; any other count selects the plural one.
      var changeJob = new ChangePhaseJob(projectFiles, phase, projectFiles.Length == 1 ? StringResources.ChangePhaseAction_OneFile : StringResources.ChangePhaseAction_Files, comment, _exceptionHandlingService, _messageService, _eventAggregator, _applicationDispatcher);
      _jobService.ScheduleJob(changeJob);
    }

    public void ChangeFilesPhaseWithCheckIn(string phase, IProjectFile[] projectFiles, IProject project)
    {
      if (!_projectServerSynchronizer.SynchronizeAndCheckChangePhase(
            project,
            projectFiles,
            StringResources.ChangePhaseAction_ConnectionFailedMessage,
            StringResources.ChangePhaseAction_SyncFailedMessage,
            StringResources.ChangePhaseAction_PermissionRequired,
            StringResources.ChangePhaseAction_NotAllowedForSourceFiles))
      {
        return;
      }

      var jobs = new List<IJobRequest>();

      // Each of these checks shows one error and schedules nothing, so a single canceled file
      // blocks the whole batch.
      if (projectFiles.Any(pf => pf.IsCanceled))
      {
        _messageService.ShowError(StringResources.ChangePhase_FilesCanceledOnServer);
        return;
      }

      if (projectFiles.Any(file => file.CheckedOut && file.CheckedOutToAnotherUser))
      {
        _messageService.ShowError(StringResources.ChangePhase_FilesCheckedOutToOtherUsers);
        return;
      }

      // A file checked out to the current user that CanCheckIn rejects also stops everything,
      // since it could not be checked in ahead of the phase change.
      if (projectFiles.Any(file => file.CheckedOut && !_selectedCheckInFileCondition.CanCheckIn(file)))
      {
        _messageService.ShowError(StringResources.ChangePhase_FilesCheckedOutCannotBeCheckedIn);
        return;
      }

      string comment = null;

      // Lazy query, re-evaluated by Any, ToArray and Count below.
      var filesToCheckIn = projectFiles.Where(file => file.CheckedOut && file.CheckedOutToMe);
      if (filesToCheckIn.Any())
      {
        _messageService.ShowInformation(StringResources.ChangePhase_FilesCheckedOut);
        var dialog = new CheckInCommentView(project) { Service = this, PhaseChangeSupported = true, SelectedPhase = phase };
        dialog.DisablePhaseChanges(false);

        bool? dialogResponse = null;
        // ShowDialog runs through the dialog's own dispatcher so the modal window is shown on the
        // thread that owns it.
        dialog.Dispatcher.Invoke(() => dialogResponse = dialog.ShowDialog());

        // A null or false result abandons both the check-in and the phase change.
        if (dialogResponse == null || !(bool)dialogResponse)
        {
          return;
        }

        // The same comment text is passed to the check-in job and to the phase change job.
        comment = dialog.CommentText;

        jobs.Add(new CheckInJob(filesToCheckIn.ToArray(), comment, filesToCheckIn.Count() == 1 ? StringResources.CheckInAction_OneFile : StringResources.CheckInAction_Files, _messageService));
      }

      // When no file needed checking in, comment stays null and this is the only job in the list.
      jobs.Add(new ChangePhaseJob(projectFiles, phase, projectFiles.Length == 1 ? StringResources.ChangePhaseAction_OneFile : StringResources.ChangePhaseAction_Files, comment, _exceptionHandlingService, _messageService, _eventAggregator, _applicationDispatcher));

      // A lone job is scheduled directly; otherwise the check-in job comes first in the array
      // handed to the compound job.
      if (jobs.Count == 1)
      {
        _jobService.ScheduleJob(jobs[0]);
        return;
      }

      _jobService.ScheduleCompoundJob(StringResources.CheckInAndChangePhase, jobs.ToArray(), false);
    }

    public IEnumerable<ProjectPhaseNameInfo> GetSupportedPhases(IProject project)
    {
      var response = new List<ProjectPhaseNameInfo>();
      // Any missing piece (null project, unpublished, no publish operation or no server URI)
      // yields an empty list rather than an error.
      if (project != null && project.IsPublished && project.PublishProjectOperation != null && project.PublishProjectOperation.ServerUri != null)
      {
        var commuteClient = _projectServerCommuteClientFactory.CreateCommuteClient(project.PublishProjectOperation.ServerUri);
        // Unlike GetProjectPhases, this queries the server on every call and does not touch the
        // cache.
        response = commuteClient.GetProjectPhases(project.Guid)
        .Select(phase => new ProjectPhaseNameInfo
        {
          Name = phase.Name,
          CustomName = phase.CustomName,
          Description = phase.Description
        }).ToList();
      }

      return response;
    }
  }
}
