/*
 * Asks the cloud service to generate target files, either for the files passed in or, when none
 * are passed, for every translatable file of the project. It then polls the created automatic
 * tasks and saves each finished file beside its local file. Notifications are shown per file when
 * files are given and per project otherwise. Each completed task starts a download at once,
 * polling continues for the rest, and all downloads are awaited after polling ends. Failures in
 * the polling and download stage become project-failed notifications; an unauthorized error from
 * earlier steps clears existing notifications and shows a sign-in notice.
 */
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.RequestModels;
using Garletor.ApiClientSdk.StudioBFF.ResponseModels;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations
{
    public class GenerateTargetFileLanguageCloudOperation : IProjectOperation
    {
        private const string Id = "GenerateTargetFileInLanguageCloudOperation";
        /// <summary>
        /// Milliseconds to wait between status polls.
        /// </summary>
        private const int monitorDelay = 3000;

        private readonly IGenerateTargetFileLCNotifier _generateTargetFileLCNotifier;

        /// <summary>
        /// This is an instance field and is reset at the start of each download run.
        /// </summary>
        private int monitorRetryCount = 100;

        public GenerateTargetFileLanguageCloudOperation(IProjectOperationSpecification specification,
            IGenerateTargetFileLCNotifier generateTargetFileLCNotifier)
        {
            OperationSpecification = specification;
            _generateTargetFileLCNotifier = generateTargetFileLCNotifier;
        }

        public IProjectOperationSpecification OperationSpecification { get; set; }

        public bool IsAllowed(IProject project, string operationId)
        {
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase) && OperationSpecification.IsSatisfiedBy(project);
        }

        public IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            throw new NotSupportedException();
        }

        public async Task<IProjectOperationResult> ExecuteAsync(IProject project, string operationId, object[] args)
        {
            var operationResult = new SimpleBooleanProjectOperationResult(true);

            // This check sits outside the try, so a missing or extra argument throws to the caller
            // instead of producing a failed result.
            if (args == null || args.Length != 2)
            {
                throw new ArgumentNullException(StringResources.WrongNumberOfArgumentsReceived);
            }

            var bffService = args[0] as IStudioBFFService;
            // A null second argument is allowed and switches DownloadFilesAsync into project view.
            var files = args[1] as ITranslatableFile[];

            try
            {
                await DownloadFilesAsync(bffService, project, files).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Only errors raised before polling starts reach here, such as a failure to create
                // the automatic tasks. An unauthorized error still leaves the result successful;
                // any other error turns it false.
                switch (ex)
                {
                    case ApiUnauthorizedException unauthorizedException:
                        _generateTargetFileLCNotifier.ClearNotifications(project.Guid);
                        files?.ToList().ForEach(f => _generateTargetFileLCNotifier.ClearNotifications(f.Guid));
                        _generateTargetFileLCNotifier.ShowProjectUnauthorizedNotification(project.Guid, project.Name);
                        break;
                    default:
                        operationResult.IsSuccesful = false;
                        return operationResult;
                }
            }

            return operationResult;
        }

        private async Task DownloadFilesAsync(IStudioBFFService studioBFFService, IProject project, ITranslatableFile[] selectedFiles)
        {
            // files receives a separate copy of the selection. isProjectView is true only when no
            // selection was given.
            selectedFiles = GetFiles(project, selectedFiles, out var isProjectView, out var files);
            ShowStartNotifications(project, isProjectView, files);
            var filePaths = new Dictionary<string, string>();
            // Maps each file Guid to where its target should land: the local path with the current
            // filename swapped for the file's name. For example, LocalFilePath C:\p\de\a_tmp.xlf
            // with CurrentFilename a_tmp.xlf and Filename a.xlf gives C:\p\de\a.xlf. Replace
            // changes every occurrence, and a repeated Guid makes Add throw.
            Array.ForEach(files, f =>
            {
                filePaths.Add(f.Guid.ToString(), f.LocalFilePath.Replace(f.CurrentFilename, f.Filename));
            });

            // One automatic task is requested per file. The response items carry the export task
            // id and the file id that are later used to match statuses back to files.
            var response = await studioBFFService.CreateAutomaticTaskAsync("generate-target", new NewAutomaticTasksRequest()
            {
                FilesForTasks = files.Select(f => f.Guid.ToString()).ToArray(),
                ProjectId = project.Guid.ToString()
            }).ConfigureAwait(false);

            ShowProgressNotifications(project, isProjectView, files);
            var listOfExportTasks = response.Items.ToList();

            var downloadTasks = new Dictionary<string, Task>();
            // Reset before each run because polling rounds decrement this instance field.
            monitorRetryCount = 100;
            try
            {
                // Each round removes the tasks that finished, so the loop ends when all are done
                // or when MonitorExportTasks throws on timeout.
                while (listOfExportTasks.Count > 0)
                {
                    await MonitorExportTasks(studioBFFService, project, isProjectView, filePaths, listOfExportTasks, downloadTasks).ConfigureAwait(false);
                }

                // Downloads run concurrently while polling continues, and they are awaited only
                // here. In file view, per-file download errors are captured inside DownloadTaskFile;
                // in project view they surface here.
                await Task.WhenAll(downloadTasks.Values).ConfigureAwait(false);

                if (isProjectView)
                {
                    _generateTargetFileLCNotifier.ShowProjectCompletedNotification(project.Guid, project.Name, project.LocalDataFolder, project.Guid);
                }
            }
            catch (Exception ex)
            {
                // Catches timeout, path-check, status and download errors alike, so none of them
                // reach ExecuteAsync and the operation still reports success.
                _generateTargetFileLCNotifier.ShowProjectFailedNotification(project.Guid, project.Name, project.Guid, ex);
            }
        }

        /// <summary>
        /// Sends one status request per call, covering all pending export tasks. A task counts as
        /// finished only when its status is COMPLETED and it has a non-blank download id. Every
        /// other status stays in the list and is polled again.
        /// </summary>
        private async Task MonitorExportTasks(IStudioBFFService studioBFFService, IProject project, bool isProjectView, Dictionary<string, string> filePaths, List<Garletor.ApiClientSdk.StudioBFF.Models.AutomaticTaskResponse> listOfExportTasks, Dictionary<string, Task> downloadTasks)
        {
            var taskStatusResponse = await studioBFFService.MonitorTasksAsync("generate-target",
                listOfExportTasks.Select(task => task.ExportTaskId).ToArray()).ConfigureAwait(false);

            foreach (var taskStatus in taskStatusResponse.Items)
            {
                if (taskStatus.Status == Garletor.ApiClientSdk.StudioBFF.Models.TaskStatus.COMPLETED && !string.IsNullOrWhiteSpace(taskStatus.FileDownloadId))
                {
                    // Matching by export task id ties the status back to the requested file, so
                    // its target folder can be looked up in filePaths.
                    var statusTask = listOfExportTasks.FirstOrDefault(item => item.ExportTaskId.Equals(taskStatus.TaskId));
                    // The server-supplied file name is joined to the folder of the file's local
                    // path, after CombineWithinFolder confirms the result stays inside that
                    // folder.
                    var path = CombineWithinFolder(Path.GetDirectoryName(filePaths[statusTask.FileId]), taskStatus.FileName);

                    // The download starts now but is not awaited here; the task is kept under the
                    // file id for Task.WhenAll. A second completion for the same file id would
                    // make Add throw.
                    downloadTasks.Add(statusTask.FileId, DownloadTaskFile(studioBFFService, Guid.Parse(statusTask.FileId), taskStatus.FileDownloadId, path, project.Name, isProjectView, project.Guid));
                    listOfExportTasks.Remove(statusTask);
                }
            }

            if (listOfExportTasks.Count > 0)
            {
                // The value before the decrement is tested. Starting from 100, the first 100
                // pending rounds each wait 3000 ms, and the 101st pending round throws: about 300
                // seconds of waiting plus request time.
                var count = monitorRetryCount--;
                if (count == 0)
                {
                    throw new Exception(StringResources.GenerateTargetFilesTimeout);
                }
                await Task.Delay(monitorDelay).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Resolves both the folder and the joined path to full paths and requires the joined path
        /// to begin with the folder plus a separator, ignoring case. For folder C:\out, sub\x.xlf
        /// gives C:\out\sub\x.xlf and passes, while ..\x.xlf resolves to C:\x.xlf and throws. An
        /// empty folder means the current directory. The returned path is the unresolved
        /// combination.
        /// </summary>
        private static string CombineWithinFolder(string folder, string fileName)
        {
            var baseFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            var combined = Path.GetFullPath(Path.Combine(baseFolder, fileName));
            var prefix = baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseFolder : baseFolder + Path.DirectorySeparatorChar;
            if (!combined.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("The file name points outside the target folder.");
            }

            return Path.Combine(folder, fileName);
        }

        private void ShowProgressNotifications(IProject project, bool isProjectView, ITranslatableFile[] files)
        {
            if (isProjectView)
            {
                _generateTargetFileLCNotifier.ShowProjectInProgressNotification(project.Guid, project.Name, project.Guid);
                return;
            }

            Array.ForEach(files, f =>
            {
                _generateTargetFileLCNotifier.ShowFileInProgressNotification(f.Guid, f.Filename, project.Guid);
            });
        }

        private void ShowStartNotifications(IProject project, bool isProjectView, ITranslatableFile[] files)
        {
            if (isProjectView)
            {
                _generateTargetFileLCNotifier.ShowProjectStartedNotification(project.Guid, project.Name, project.Guid);
                return;
            }

            Array.ForEach(files, f =>
            {
                _generateTargetFileLCNotifier.ShowFileStartedNotification(f.Guid, f.Filename, project.Guid);
            });
        }

        /// <summary>
        /// Returns the chosen selection and, through files, a copy of it, so later steps work on an
        /// array the caller does not hold.
        /// </summary>
        private static ITranslatableFile[] GetFiles(IProject project, ITranslatableFile[] selectedFiles, out bool isProjectView, out ITranslatableFile[] files)
        {
            isProjectView = false;
            if (selectedFiles == null)
            {
                isProjectView = true;
                selectedFiles = project.GetTranslatableFiles();
            }

            files = new ITranslatableFile[selectedFiles.Length];
            Array.Copy(selectedFiles, files, selectedFiles.Length);
            return selectedFiles;
        }

        /// <summary>
        /// notificationId is the file's Guid, so file-view notifications use the same id as the
        /// ones shown at start for that file.
        /// </summary>
        private async Task DownloadTaskFile(IStudioBFFService studioBFFService, Guid notificationId, string fileId, string path, string projectName, bool isProjectView, Guid projectGuid)
        {
            var file = new FileInfo(path);

            if (!isProjectView)
            {
                // Shows the server-side file name taken from the target path.
                _generateTargetFileLCNotifier.ShowFileInProgressNotification(notificationId, file.Name, projectGuid);
            }

            var exception = await DownloadFile(studioBFFService, file, fileId).ConfigureAwait(false);

            // In project view the error is rethrown, so Task.WhenAll faults and the project-failed
            // notification is shown. In file view the error is reported per file and the task
            // completes normally.
            if (isProjectView && exception != null)
            {
                throw exception;
            }

            if (!isProjectView)
            {
                if (exception == null)
                {
                    _generateTargetFileLCNotifier.ShowFileCompletedNotification(notificationId, file.Name, file.DirectoryName, projectGuid);
                }
                else
                {
                    _generateTargetFileLCNotifier.ShowFileFailedNotification(notificationId, projectName, file.Name, projectGuid, exception);
                }
            }
        }

        /// <summary>
        /// Returns the error instead of throwing, so DownloadTaskFile can choose between rethrowing
        /// and a per-file notification. The target directory is created if missing, and an existing
        /// file is overwritten.
        /// </summary>
        protected virtual async Task<Exception> DownloadFile(IStudioBFFService studioBFFService, FileInfo file, string fileId)
        {
            try
            {
                var documentData = await studioBFFService.DownloadFileAsync(fileId).ConfigureAwait(false);
                file.Directory.Create();
                File.WriteAllBytes(file.FullName, documentData);
            }
            catch (Exception ex)
            {
                return ex;
            }

            return null;
        }
    }
}
