/*
 * Generates target files in the cloud for a project or for chosen files, then downloads the
 * results next to the local files. ExecuteAsync unpacks the service and the file list from its
 * arguments and hands them to DownloadFilesAsync. DownloadFilesAsync creates one automatic
 * "generate-target" task per file and polls the task statuses every few seconds. Each finished
 * task starts a download through DownloadTaskFile and DownloadFile, and all downloads are awaited
 * at the end. Progress goes through the notifier, either per project or per file depending on
 * whether a file list was passed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ApiClientSdk.StudioBFF.RequestModels;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.ProjectOperationResults;
using Garletor.TranslationStudio.Common.LanguageCloud;

namespace Garletor.TranslationStudio.Common.ProjectOperations
{
    public class GenerateTargetFileLanguageCloudOperation : IProjectOperation
    {
        /// <summary>
        /// IsAllowed compares this with the operation id without regard to case.
        /// </summary>
        private static readonly string Id = "GenerateTargetFileInLanguageCloudOperation";
        private readonly IGenerateTargetFileLCNotifier _notifier;
        /// <summary>
        /// Pause in milliseconds between two status polls.
        /// </summary>
        private const int monitorDelay = 3000;
        private int monitorRetryCount = 100;

        public GenerateTargetFileLanguageCloudOperation(IProjectOperationSpecification specification, IEventAggregator aggregator)
        {
            _notifier = new GenerateTargetFileLCNotifier(aggregator);
            OperationSpecification = specification;
        }

        public IProjectOperationSpecification OperationSpecification { get; set; }

        public bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) &&
                   OperationSpecification.IsSatisfiedBy(project);
        }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            throw new NotSupportedException();
        }

        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            var operationResult = new SimpleBooleanProjectOperationResult(true);
            
            // The arguments must be exactly two: the cloud service first and the selected files
            // second, or null for the whole project.
            if (args == null || args.Length != 2)
            {
                throw new ArgumentNullException(StringResources.WrongNumberOfArgumentsReceived);
            }

            var studioBFFService = args[0] as IStudioBFFService;
            var files = args[1] as ITranslatableFile[];
            try
            {
                await DownloadFilesAsync(studioBFFService, project, files);
            }
            catch (ApiUnauthorizedException)
            {
                _notifier.ClearNotifications(project.Guid);
                files?.ToList().ForEach(f => _notifier.ClearNotifications(f.Guid));
                _notifier.ShowProjectUnauthorizedNotification(project.Guid, project.Name);
            }
            catch (Exception)
            {
                operationResult.IsSuccesful = false;
                return operationResult;
            }

            return operationResult;
        }

        private async Task DownloadFilesAsync(IStudioBFFService studioBFFService, IProject project, ITranslatableFile[] selectedFiles)
        {
            var isProjectView = false;
            // When no files are passed, the call counts as a project-level run, and notifications
            // are shown per project instead of per file.
            if (selectedFiles == null)
            {
                isProjectView = true;
                selectedFiles = project.GetTranslatableFiles();
            }

            var files = new ITranslatableFile[selectedFiles.Length];
            Array.Copy(selectedFiles, files, selectedFiles.Length);

            if (isProjectView)
            {
                _notifier.ShowProjectStartedNotification(project.Guid, project.Name);
            }
            else
            {
                Array.ForEach(files, f => _notifier.ShowFileStartedNotification(f.Guid, f.Filename));
            }

            var filePaths = new Dictionary<string, string>();
            // Maps each file Guid to its local path, with the current file name replaced by
            // Filename. Only the directory part is used later. A duplicate Guid would make Add
            // throw.
            Array.ForEach(files, f => filePaths.Add(f.Guid.ToString(), f.LocalFilePath.Replace(f.CurrentFilename, f.Filename)));

            var newTasksRequest = new NewAutomaticTasksRequest
            {
                FilesForTasks = files.Select(f => f.Guid.ToString()).ToArray(),
                ProjectId = project.Guid.ToString()
            };

            // This call is outside the inner try, so its exceptions reach the handlers in
            // ExecuteAsync.
            var response = await studioBFFService.CreateAutomaticTask("generate-target", newTasksRequest).ConfigureAwait(false);

            if (isProjectView)
            {
                _notifier.ShowProjectInProgressNotification(project.Guid, project.Name);
            }
            else
            {
                Array.ForEach(files, f => _notifier.ShowFileInProgressNotification(f.Guid, f.Filename));
            }

            // Tasks leave this list once they are completed and have a download id, and the loop
            // runs until the list is empty.
            var listOfExportTasks = response.Items.ToList();
            var retriesLeft = monitorRetryCount;
            var downloadTasks = new Dictionary<string, Task>();

            try
            {
                while (listOfExportTasks.Count > 0)
                {
                    var statuses = await studioBFFService.MonitorTasks("generate-target", listOfExportTasks.Select(task => task.ExportTaskId).ToArray());

                    foreach (var task in statuses.Items)
                    {
                        // Any other status, including completed without a download id, keeps the
                        // task for the next poll. A task that never completes ends in the timeout.
                        if (task.Status == Garletor.ApiClientSdk.StudioBFF.Models.TaskStatus.COMPLETED && !string.IsNullOrWhiteSpace(task.FileDownloadId))
                        {
                            var taskFile = listOfExportTasks.FirstOrDefault(item => item.ExportTaskId.Equals(task.TaskId));
                            // The server's file name is placed in the local file's directory.
                            // GetPathInFolder throws if that name would escape the directory.
                            var path = GetPathInFolder(Path.GetDirectoryName(filePaths[taskFile.FileId]), task.FileName);
                            // Downloads start as soon as their task completes and run while
                            // polling goes on, keyed by file id.
                            downloadTasks.Add(taskFile.FileId, DownloadTaskFile(studioBFFService, Guid.Parse(taskFile.FileId), task.FileDownloadId, path, project.Name, isProjectView));
                            listOfExportTasks.Remove(taskFile);
                        }
                    }

                    if (listOfExportTasks.Count > 0)
                    {
                        // Post-decrement with a limit of 100 allows 101 polls, about 300 seconds
                        // of waiting at 3000 ms each. The counter is a local copy of the limit,
                        // so every run on the same instance gets the full number of retries.
                        if (retriesLeft-- == 0)
                        {
                            throw new Exception(StringResources.GenerateTargetFilesTimeout);
                        }
                        await Task.Delay(monitorDelay).ConfigureAwait(false);
                    }

                }

                // DownloadFile returns its errors instead of throwing them, so this wait ends once
                // every download has finished, whether or not it succeeded.
                await Task.WhenAll(downloadTasks.Values).ConfigureAwait(false);
                if (isProjectView)
                {
                    _notifier.ShowProjectCompletedNotification(project.Guid, project.Name, project.LocalDataFolder);
                }
            }
            catch (Exception e)
            {
                _notifier.ShowProjectFailedNotification(project.Guid, project.Name, e);
            }
        }

        private static string GetPathInFolder(string folder, string fileName)
        {
            // An empty or null folder resolves to the current directory. For example, folder
            // "C:\out" with "..\x.txt" gives "C:\x.txt". That path lacks the prefix "C:\out\", so
            // it throws, and the comparison ignores case.
            var baseFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            var fullPath = Path.GetFullPath(Path.Combine(baseFolder, fileName));
            // A trailing separator is added so that a sibling folder such as "C:\outer" does not
            // match the prefix "C:\out".
            var prefix = baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseFolder : baseFolder + Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException($"Invalid file name: {fileName}");
            }

            return fullPath;
        }

        /// <summary>
        /// Per-file notifications appear only outside project view. The notification id is the file
        /// Guid, so a file's earlier notifications are updated.
        /// </summary>
        private async Task DownloadTaskFile(IStudioBFFService studioBFFService, Guid notificationId, string fileId, string path, string projectName, bool isProjectView)
        {
            var file = new FileInfo(path);
            if (!isProjectView)
            {
                _notifier.ShowFileInProgressNotification(notificationId, file.Name);
            }

            var exception = await DownloadFile(studioBFFService, file, fileId);

            if (!isProjectView)
            {
                if (exception == null)
                {
                    _notifier.ShowFileCompletedNotification(notificationId, file.Name, file.DirectoryName);
                }
                else
                {
                    _notifier.ShowFileFailedNotification(notificationId, projectName, file.Name, exception);
                }
            }
        }

        /// <summary>
        /// Returns the exception, or null on success, so one failed file does not stop the others.
        /// Because the method is virtual, a subclass can replace how bytes are fetched and written.
        /// </summary>
        protected virtual async Task<Exception> DownloadFile(IStudioBFFService studioBFFService, FileInfo file, string fileId)
        {
            try
            {
                var fileBytes = await studioBFFService.DownloadFileAsync(fileId);

                file.Directory.Create(); // If the directory already exists, this method does nothing.
                File.WriteAllBytes(file.FullName, fileBytes);
            }
            catch (Exception e)
            {
                return e;
            }

            return null;
        }
    }
}
