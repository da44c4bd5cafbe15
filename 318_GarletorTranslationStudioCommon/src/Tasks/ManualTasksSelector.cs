/*
 * Sorts the manual tasks of the projects behind a list of translatable files into groups by
 * status, assignee and whether the task's file has been downloaded. Most public methods run one
 * private selector per file: it takes that file's project's tasks, filters them and keeps only
 * tasks for which IsFirstTaskFile holds with the file's Guid. The results from all files are then
 * flattened into one list. The file-system wrapper checks whether the first task file's local path
 * exists, which splits Started tasks into downloaded and not-yet-downloaded groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.LanguageCloudTasks;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.Tasks
{
    public class ManualTasksSelector : IManualTasksSelector
    {
        /// <summary>
        /// Used only to test whether a task's first file exists at its local path.
        /// </summary>
        private readonly IFile _fileWrapper;

        public ManualTasksSelector(IFile fileWrapper)
        {
            _fileWrapper = fileWrapper;
        }

        /// <summary>
        /// Started tasks assigned to this user whose first file exists locally;
        /// GetAlreadyAcceptedTasksButNoFileDownloaded selects the same tasks when that file is
        /// missing.
        /// </summary>
        public List<IManualTask> GetTasksAlreadyInProgress(IList<ITranslatableFile> files, string currentUserId)
        {
            return files.SelectMany(SelectTaskInBeingWorkedOn(currentUserId)).ToList();
        }
        
        /// <summary>
        /// Unlike GetTasksAlreadyInProgress, no user is checked here: any Started task whose
        /// assignee has a non-null user id qualifies, provided its local file exists.
        /// </summary>
        public List<IManualTask> TasksAcceptedAndFilesDownloaded(IList<ITranslatableFile> files)
        {
            return files.SelectMany(SelectAcceptedTasksWithDownloadedFiles()).ToList();
        }

        public List<IManualTask> GetNewTasks(IList<ITranslatableFile> files, string currentUserId)
        {
            return files.SelectMany(SelectNewTask(currentUserId)).ToList();
        }

        /// <summary>
        /// Filters a given task list rather than files; a task must be assigned to the user and
        /// either be Assigned or pass IsTaskCreatedByCurrentUser with the project creator's id, so
        /// a Created task assigned to the user qualifies only through the creator check.
        /// </summary>
        public List<IManualTask> GetTasksForAutoAccept(IList<IManualTask> tasks, string currentUserId, IProject project)
        {
            return tasks.Where(t =>
                t.IsTaskAssignedToUser(currentUserId) &&
                (t.IsTaskCreatedByCurrentUser(currentUserId, project.CreatedBy.UserId) || t.Status == TaskStatus.Assigned))
                .ToList();
        }
        
        public List<IManualTask> GetAlreadyAcceptedTasksButNoFileDownloaded(IList<ITranslatableFile> files,
            string currentUserId)
        {
            return files.SelectMany(SelectAlreadyAcceptedTasks(currentUserId)).ToList();
        }

        /// <summary>
        /// Returns the first file's project file for each task, so First throws for a task with an
        /// empty file list.
        /// </summary>
        public List<IProjectFile> GetOtherUsersTaskFiles(IList<ITranslatableFile> files, string currentUserId)
        {
            return files.SelectMany(SelectOtherUserTasks(currentUserId))
                .Select(t => t.Files.First().ProjectFile).ToList();
        }
        
        public List<IProjectFile> GetGroupAcceptedTasks(IList<ITranslatableFile> files)
        {
            return files.SelectMany(SelectGroupAcceptedTasks())
                .Select(t => t.Files.First().ProjectFile)
                .ToList();
        }

        /// <summary>
        /// A Started task must also pass IsTaskAcceptedByGroup; nothing here depends on the current
        /// user.
        /// </summary>
        private Func<ITranslatableFile, IEnumerable<IManualTask>> SelectGroupAcceptedTasks()
        {
            return f => f.Project.ManualTasks.Where(t =>
                t.Status == TaskStatus.Started &&
                t.IsTaskAcceptedByGroup() &&
                t.IsFirstTaskFile(f.Guid));
        }


        /// <summary>
        /// Only cloud tasks count, in Created, Assigned or Started status, that are not assigned to
        /// the current user.
        /// </summary>
        private Func<ITranslatableFile, IEnumerable<IManualTask>> SelectOtherUserTasks(string currentUserId)
        {
            return f => f.Project.ManualTasks.Where(t => 
                t is ICloudManualTask &&
                (t.Status == TaskStatus.Created || t.Status == TaskStatus.Assigned || t.Status == TaskStatus.Started) &&
                !t.IsTaskAssignedToUser(currentUserId) && 
                t.IsFirstTaskFile(f.Guid));
        }

        private Func<ITranslatableFile, IEnumerable<IManualTask>> SelectTaskInBeingWorkedOn(string currentUserId)
        {
            // Because && short-circuits, the file system is touched only for tasks that pass the
            // status, first-file and assignee checks.
            return f => f.Project.ManualTasks.Where(t =>
                t.Status == TaskStatus.Started &&
                t.IsFirstTaskFile(f.Guid) &&
                t.IsTaskAssignedToUser(currentUserId) &&
                _fileWrapper.Exists(t.Files.FirstOrDefault().ProjectFile.LocalFilePath));
        }

        private Func<ITranslatableFile, IEnumerable<IManualTask>> SelectAcceptedTasksWithDownloadedFiles()
        {
            return f => f.Project.ManualTasks.Where(t => t.Status == TaskStatus.Started &&
              t.AssignedTo?.UserId != null && t.IsFirstTaskFile(f.Guid) && _fileWrapper.Exists(t.Files.FirstOrDefault().ProjectFile.LocalFilePath));
        }

        /// <summary>
        /// "New" means not yet Started: Created or Assigned and already assigned to this user.
        /// </summary>
        private Func<ITranslatableFile, IEnumerable<IManualTask>> SelectNewTask(string currentUserId)
        {
            return f => f.Project.ManualTasks.Where(t =>
                (t.Status == TaskStatus.Created || t.Status == TaskStatus.Assigned) &&
                 t.IsTaskAssignedToUser(currentUserId) &&
                 t.IsFirstTaskFile(f.Guid));
        }

        private Func<ITranslatableFile, IEnumerable<IManualTask>> SelectAlreadyAcceptedTasks(string currentUserId)
        {
            return f => f.Project.ManualTasks.Where(t =>
                t.Status == TaskStatus.Started && t.IsTaskAssignedToUser(currentUserId) &&
                t.IsFirstTaskFile(f.Guid) && !_fileWrapper.Exists(t.Files.FirstOrDefault().ProjectFile.LocalFilePath));
        }
    }
}
