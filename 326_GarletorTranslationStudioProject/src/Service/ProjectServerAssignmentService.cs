/*
 * Handles assigning users to a phase for project server files, uploading files, and deciding
 * whether a file may be assigned. AssignUsersToPhase syncs and checks permission through the
 * synchronizer, rejects canceled files, and shows a dialog built by the view-model builder. From
 * the saved users and due date it schedules an assignment job, then resynchronizes unless the job
 * failed. FileCanBeAssigned combines the project's publish state, the file's merge state, its role
 * and its source or target status.
 */
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.Helpers;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.ProjectServerPlugin.Jobs;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Service
{
  public class ProjectServerAssignmentService : AbstractService, IProjectServerAssignmentService
  {
    private readonly IMessageService _messageService;
    private readonly IDisplayService _displayService;
    private readonly IJobService _jobService;
    private readonly IExceptionHandlingService _exceptionHandlingService;
    private readonly IAssignUsersToPhaseViewModelBuilder _assignUsersToPhaseViewModelBuilder;
    private readonly IProjectServerSynchronizer _projectServerSynchronizer;

    public ProjectServerAssignmentService(
      IMessageService messageService,
      IDisplayService displayService,
      IJobService jobService,
      IExceptionHandlingService exceptionHandlingService,
      IAssignUsersToPhaseViewModelBuilder assignUsersToPhaseViewModelBuilder,
      IProjectServerSynchronizer projectServerSynchronizer)
    {
      _messageService = messageService;
      _displayService = displayService;
      _jobService = jobService;
      _exceptionHandlingService = exceptionHandlingService;
      _assignUsersToPhaseViewModelBuilder = assignUsersToPhaseViewModelBuilder;
      _projectServerSynchronizer = projectServerSynchronizer;
    }

    public void AssignUsersToPhase(string phase, IProjectFile[] projectFiles, IProject project)
    {
      if (!_projectServerSynchronizer.SynchronizeAndCheck(project, projectFiles))
      {
        return;
      }

      if (projectFiles.Any(pf => pf.IsCanceled))
      {
        _messageService.ShowError(StringResources.AssignToUsersInPhase_FilesCanceledOnServer);
        return;
      }

      var viewModel = _assignUsersToPhaseViewModelBuilder.Build(phase, projectFiles);
      // A null or false dialog result ends the method with nothing scheduled.
      var assignUsersToPhaseDialogResult = _displayService.ShowDialog<IWindow<IAssignUsersToPhaseViewModel>, IAssignUsersToPhaseViewModel>(viewModel);
      if (assignUsersToPhaseDialogResult != null && assignUsersToPhaseDialogResult.Value)
      {
        var assignJob = new AssignUsersToPhaseJob(viewModel.SavedUsers.ToArray(), viewModel.DueDate, projectFiles, phase, projectFiles.Length == 1 ? StringResources.AssignUsersToPhaseAction_OneFile : StringResources.AssignUsersToPhaseAction_Files);
        var job = _jobService.ScheduleJob(assignJob);
        // The returned job's status is read right after scheduling; Failed reports its exception
        // and skips the closing sync.
        if (job.Status == JobStatus.Failed)
        {
          _exceptionHandlingService.HandleException(job.Exception);
          return;
        }

        _projectServerSynchronizer.Synchronize(project, StringResources.AssignUsersToPhaseAction_ConnectionFailedMessage, StringResources.AssignUsersToPhase_SyncFailedMessage);
      }
    }

    public void UploadFiles(IProjectFile[] projectFiles)
    {
      var uploadJob = new UploadJob(projectFiles);
      var job = _jobService.ScheduleJob(uploadJob);
      // Status is checked when the job raises Finished; any status other than Completed, Cancelled
      // included, passes job.Exception to the exception handler.
      job.Finished += _ =>
      {
        if (job.Status != JobStatus.Completed)
        {
          _exceptionHandlingService.HandleException(job.Exception);
        }
      };
    }

    public bool FileCanBeAssigned(IProjectFile file)
    {
      if (file == null) return false;

      var projectFile = file as ITranslatableFile;

      // Passes only for published projects where the file is either not an ITranslatableFile or
      // has no MergedFile; a translatable file with a MergedFile is never assignable.
      if (file.Project.IsPublished && (projectFile == null || projectFile.MergedFile == null))
      {
        if (IsLocalizable(file))
        {
          return IsTargetFile(file);
        }
      }

      return false;
    }

    private bool IsTargetFile(IProjectFile file)
    {
      var projectFile = file as ITranslatableFile;
      var localizableFile = file as ILocalizableFile;
      // && binds tighter than ||, so the file is a target when either cast succeeds with IsSource
      // false. Example: a localizable, non-translatable file with IsSource false gives false ||
      // true = true.
      return projectFile != null && !projectFile.IsSource || localizableFile != null && !localizableFile.IsSource;
    }

    private bool IsLocalizable(IProjectFile file) => file.FileRole == FileRole.Translatable || file.FileRole == FileRole.Localizable;
  }
}
