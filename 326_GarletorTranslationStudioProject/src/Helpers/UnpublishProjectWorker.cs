/*
 * Unpublishes one server project, and reports whether the action can run for a given selection.
 * UnpublishProject runs its steps in a fixed order, and any of them can stop it: a delete check
 * that may fetch missing source files and asks for confirmation, then closing the project's open
 * documents, then logging on and synchronizing (which also reads the delete permission and looks
 * for checked-out files). It then stops project synchronization and schedules the server delete
 * job. If that job completes, the entry under the old Guid is swapped for the updated project.
 * Whatever the job outcome, listeners are notified and synchronization restarts while the project
 * is still published. All work goes through the injected services, and the results of scheduled
 * jobs are read right after scheduling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.ProjectServerPlugin.Jobs;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Helpers
{
    public class UnpublishProjectWorker : IUnpublishProjectWorker
    {
        private readonly IMessageService _messageService;
        private readonly IStudioWindow _studioWindow;
        private readonly IEditorService _editorService;
        private readonly IJobService _jobService;
        private readonly IExceptionHandlingService _exceptionHandlingService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IServerProjectService _serverProjectService;
        private readonly IFile _fileWrapper;
        private readonly IPath _pathWrapper;

        public UnpublishProjectWorker(IMessageService messageService,
        IStudioWindow studioWindow,
        IEditorService editorService,
        IJobService jobService,
        IExceptionHandlingService exceptionHandlingService,
        IEventAggregator eventAggregator,
        IProjectManagementService projectManagementService,
        IServerProjectService serverProjectService,
        IFile fileWrapper,
        IPath pathWrapper)
        {
            _messageService = messageService;
            _studioWindow = studioWindow;
            _editorService = editorService;
            _jobService = jobService;
            _exceptionHandlingService = exceptionHandlingService;
            _eventAggregator = eventAggregator;
            _projectManagementService = projectManagementService;
            _serverProjectService = serverProjectService;
            _fileWrapper = fileWrapper;
            _pathWrapper = pathWrapper;
        }

        /// <summary>
        /// Enables the action only for exactly one non-null project that is published, not in-place
        /// and not disabled; two selected projects give false even if both qualify.
        /// </summary>
        public bool CanUnpublishProject(IList<IProject> projects)
        {
            if (projects == null || projects.Count != 1 || projects[0] == null)
            {
                return false;
            }
            return CanDelete(projects[0]) && !projects[0].IsProjectDisabled;
        }

        /// <summary>
        /// Every early return leaves the project untouched, because the server-side work starts
        /// only after all checks have passed.
        /// </summary>
        public void UnpublishProject(IList<IProject> projects)
        {
            if (projects == null || projects.Count != 1 || projects[0] == null)
            {
                return;
            }
            var project = projects[0];
            // Besides the rule check, this may download missing source files and ends with a user
            // confirmation, so it can show several dialogs.
            if (!CanDeleteFullCheck(project))
            {
                return;
            }
            // A false result from the editor service aborts the unpublish before any server
            // contact.
            if (!CloseAllDocuments(project))
            {
                return;
            }

            // get server data - has to be synchronous, delete will fail if we don't synchronize before!
            if (!SynchronizeAndCheck(project))
            {
                return;
            }

            try
            {
                // need to stop synchronization or else the sync version won't be null
                _serverProjectService.CommuteServerManager.StopProjectSynchronization(project);

                // Captured before the delete because ChangeProjectGuid later finds the old list
                // entry by this value, while the finally block uses the project's current Guid.
                var oldGuid = project.Guid;

                var job = new DeleteServerProjectJob(project);
                // The status is read right after scheduling; a Cancelled or any other status
                // matches neither branch and goes straight to the finally block.
                var resultJob = _jobService.ScheduleJob(job);
                if (resultJob.Status == Garletor.Desktop.Platform.Services.JobStatus.Failed)
                {
                    var exceptionMessage = StringResources.DeleteServerProject_SyncFailedMessage;
                    _exceptionHandlingService.HandleException(resultJob.Exception, exceptionMessage);
                }
                else if (resultJob.Status == Garletor.Desktop.Platform.Services.JobStatus.Completed)
                {
                    ChangeProjectGuid(oldGuid, project, _studioWindow.ServiceContext);
                }
            }
            finally
            {
                // This runs even when the delete job fails or throws, so type-changed and
                // files-updated events are always published, and the synchronization stopped above
                // restarts only while IsPublished is still true.
                _eventAggregator.Publish(new ProjectTypeChangedEvent(project));
                _eventAggregator.Publish(new ProjectFilesUpdatedEvent(project.Guid));

                if (project.IsPublished)
                {
                    _serverProjectService.CommuteServerManager.StartProjectSynchronization(project);
                }
            }
            // Reached only when no exception escapes the try/finally.
            _projectManagementService.RefreshProjects();
        }

        /// <summary>
        /// Returns true only when logon succeeds, the sync job is neither cancelled nor failed, the
        /// delete permission was granted and no project file is checked out; each refusal after
        /// logon shows its own message or error.
        /// </summary>
        private bool SynchronizeAndCheck(IProject project)
        {
            //Connect To Server
            var serverStatus = _serverProjectService.EnsureUserLoggedOn(project, true, StringResources.DeleteServerProject_ConnectionFailedMessage);

            if (serverStatus != Garletor.Desktop.Platform.ServerConnectionPlugin.LogonStatus.Success)
            {
                return false;
            }

            // Assigned inside the job delegate and read only after the status switch; it stays
            // false if the delegate never reaches that assignment.
            var hasDeleteProjectPerm = false;

            var synchronizeJob = _jobService.ScheduleJob(new JobRequest(StringResources.GetLatestVersionAction_Synchronizing,
                                                                        delegate
                                                                        {
                                                                            // Permission is queried before synchronizing, within
                                                                            // the same job, and only the success flag of the
                                                                            // operation result is kept.
                                                                            hasDeleteProjectPerm = project.ExecuteOperation("ServerUserHasPermissionOperation", new object[] { "PROJ.delete" }).IsSuccesful;
                                                                            project.ExecuteOperation("SynchronizeServerProjectDataOperation", null);
                                                                        },
                                                                        delegate
                                                                        {
                                                                        },
                                                                        false));

            // Only Cancelled and Failed stop here; every other status falls through to the checks
            // below.
            switch (synchronizeJob.Status)
            {
                case Garletor.Desktop.Platform.Services.JobStatus.Cancelled:
                    return false;
                case Garletor.Desktop.Platform.Services.JobStatus.Failed:
                    var exceptionMessage = StringResources.DeleteServerProject_SyncFailedMessage;
                    _exceptionHandlingService.HandleException(synchronizeJob.Exception, exceptionMessage);
                    return false;
            }

            // Published before the permission check, so the files view is refreshed even when the
            // unpublish is then refused.
            _eventAggregator.Publish(new RefreshFilesViewServiceEvent());

            // now we should have the server version of the project file(s)

            // check permissions
            if (!hasDeleteProjectPerm)
            {
                _messageService.ShowError(StringResources.DeleteProjectAction_NoPermission);
                return false;
            }

            // check for checked out files
            if (project.GetAllProjectFiles().Any(file => file.CheckedOut))
            {
                _messageService.ShowInformation(StringResources.DeleteProjectAction_FilesCheckedOut);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Closes, with autosave, only translatable documents whose project Guid matches; documents
        /// of other types never match and stay open.
        /// </summary>
        private bool CloseAllDocuments(IProject project)
        {
            return _editorService.CloseAllDocuments(document =>
                                                          {
                                                              var doc = document as ITranslatableDocument;
                                                              return doc != null && doc.Descriptor.Project.Guid == project.Guid;
                                                          }
                                                    ,
                                                    autoSave: true);
        }

        /// <summary>
        /// Runs CanDelete with an explanatory message, then looks for translatable files (including
        /// merged children) and source-language files missing locally. A missing file leads to an
        /// OK/Cancel warning naming the recorded path; otherwise a Yes/No confirmation is asked,
        /// and true means OK or Yes.
        /// </summary>
        private bool CanDeleteFullCheck(IProject project)
        {
            // this replaces normal check
            if (!CanDelete(project))
            {
                var info = string.Format(StringResources.ProjectCannotBeDeleted, project.Name);
                _messageService.ShowInformation(info);
                return false;
            }

            string path = null;

            var containsNonLocalFiles = false;
            // A file counts as non-local when its state is not Exists or it is absent on disk.
            foreach (var tf in project.GetTranslatableFiles())
            {
                if (tf.LocalFileState != LocalFileState.Exists || !_fileWrapper.Exists(tf.LocalFilePath))
                {
                    containsNonLocalFiles = true;
                    path = tf.LocalFilePath;
                    break;
                }
                // The inner break leaves only the child loop, so the outer loop continues and a
                // later missing file can overwrite path.
                if (tf is IMergedTranslatableFile mtf)
                {
                    foreach (var cf in mtf.ChildFiles)
                    {
                        if (!_fileWrapper.Exists(cf.LocalFilePath) || cf.LocalFileState != LocalFileState.Exists)
                        {
                            containsNonLocalFiles = true;
                            path = cf.LocalFilePath;
                            break;
                        }
                    }
                }
            }

            // check wheter source files (without language specification) has local or not
            foreach (var file in project.GetProjectFiles(project.SourceLanguage))
            {
                if (file is ILanguageFile langFile)
                {
                    // Builds the expected path from the data folder plus the directory of the
                    // local path and the file name from FilenameInProject: data folder D, local
                    // path a/b.x and name c.x give D/a/c.x.
                    var sourcePath = _pathWrapper.Combine(file.Project.LocalDataFolder, _pathWrapper.GetDirectoryName(langFile.LocalFilePath));
                    sourcePath = _pathWrapper.Combine(sourcePath, _pathWrapper.GetFileName(langFile.FilenameInProject));

                    if (!_fileWrapper.Exists(sourcePath))
                    {
                        // Picks the lowest revision number, so revisions 3, 1, 2 fetch 1; First
                        // throws InvalidOperationException when Revisions is empty.
                        var versionToGet = langFile.Revisions.OrderBy(v => v.RevisionNumber).First().RevisionNumber;

                        // A failed download counts as missing; success means the file now exists
                        // at sourcePath.
                        var gotFile = GetSpecificVersionOfFile(langFile, sourcePath, versionToGet);

                        if (!gotFile)
                        {
                            containsNonLocalFiles = true;
                            path = sourcePath;
                            break;
                        }
                    }
                }
            }

            if (containsNonLocalFiles)
            {
                var result = _messageService.ShowOkCancelWarning(string.Format(StringResources.DeleteProjectNoLocalFile, path));
                return result == Garletor.Platform.Interfaces.UI.Buttons.OK;
            }

            var deleteProjectResult = _messageService.AskYesNoQuestion(StringResources.DeleteProjectAction_Confirmation);
            return deleteProjectResult == Garletor.Platform.Interfaces.UI.Buttons.Yes;
        }

        /// <summary>
        /// Unpublishing needs a published project that is not in-place.
        /// </summary>
        private bool CanDelete(IProject project)
        {
            return !project.IsInPlace && project.IsPublished;
        }

        /// <summary>
        /// Removes the entry under the old Guid first, then adds the updated project, so the
        /// current project and selection end up on the updated instance.
        /// </summary>
        private void ChangeProjectGuid(Guid oldGuid, IProject updatedProject, IServiceContext viewServiceContext)
        {
            RemoveProject(oldGuid);
            AddProject(updatedProject, viewServiceContext);
        }

        /// <summary>
        /// Refreshes the list, makes the project current and selects it in the projects view when
        /// the context provides one; only ProjectApiException is reported here, and other
        /// exceptions propagate to the caller.
        /// </summary>
        private void AddProject(IProject project, IServiceContext viewServiceContext)
        {
            try
            {
                _projectManagementService.RefreshProjects();

                _projectManagementService.CurrentProject = project;

                if (viewServiceContext.TryGetService<IProjectsViewService>(out var service))
                {
                    service.SelectedProjects = new[] { project };
                }
            }
            catch (ProjectApiException ex)
            {
                _exceptionHandlingService.HandleException(ex, StringResources.ProjectTypeWizardPage_OpenProjectFailed);
            }
        }

        /// <summary>
        /// Returns without change when the list is null or has no entry with the old Guid. It
        /// closes that entry's translatable documents, and if closing returns false, CurrentProject
        /// is left as it is.
        /// </summary>
        private void RemoveProject(Guid oldGuid)
        {
            var projects = _projectManagementService.Projects;
            var project = projects?.FirstOrDefault(p => p.Guid == oldGuid);

            if (project == null)
            {
                return;
            }

            if (!_editorService.CloseAllDocuments(
                        document =>
                                                   {
                                                       if (!(document is ITranslatableDocument tDoc))
                                                       {
                                                           return false;
                                                       }

                                                       return tDoc.Descriptor.Project.Guid == project.Guid;
                                                   },
                        autoSave: true))
            {
                return;
            }

            if (_projectManagementService.CurrentProject == project)
            {
                _projectManagementService.CurrentProject = null;
            }
        }

        /// <summary>
        /// Fetches the given revision into pathToCheck. It returns true only when the job completes
        /// and the file then exists; a failed job shows an error, and a cancelled job returns false
        /// silently.
        /// </summary>
        private bool GetSpecificVersionOfFile(ILanguageFile sourceFile, string pathToCheck, int version)
        {
            var job = new GetSpecificVersionJob(sourceFile.Project, sourceFile, version, pathToCheck, false);
            var resultJob = _jobService.ScheduleJob(job);

            if (resultJob.Status == Garletor.Desktop.Platform.Services.JobStatus.Failed)
            {
                var exceptionMessage = StringResources.GetSpecificVersionAction_SyncFailedMessage;
                _exceptionHandlingService.HandleException(resultJob.Exception, exceptionMessage);
            }
            else if (resultJob.Status == Garletor.Desktop.Platform.Services.JobStatus.Completed)
            {
                return _fileWrapper.Exists(pathToCheck);
            }

            return false;
        }
    }
}
