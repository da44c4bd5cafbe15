/*
 * Implements the commute-client contract against a project server found by a single URI, turning
 * local model objects into server contract types and back through the two converter classes.
 * Simple queries and commands pass straight to a project server client built once in the
 * constructor. Transfers follow a fixed order: ask the server to start an operation and get its
 * id, open a file operation for that id with read or write access, move the bytes while raising
 * progress events, then call Complete or Cancel. Progress handlers can set Cancel on the event
 * args at any stage, and each transfer method turns that into a false or null result. Permission
 * checks and project-name lookups use a separate permission checker and short-lived user-manager
 * clients bound to the same URI.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.IO;
using Garletor.Desktop.Platform.ServerConnectionPlugin.ProjectServer;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;
using Garletor.ProjectApi.Server.Model.CustomAttributes;
using Garletor.ProjectApi.Server.Model.ProjectTemplates;
using Garletor.TranslationStudio.ProjectServerPlugin.Converters;
using ContractLanguageFileAction = Garletor.StudioServer.ProjectServer.Contracts.LanguageFileAction;
using ContractProjectFileAction = Garletor.StudioServer.ProjectServer.Contracts.ProjectFileAction;
using ContractProjectStatus = Garletor.StudioServer.ProjectServer.Contracts.ProjectStatus;
using ContractPhaseOperationType = Garletor.StudioServer.ProjectServer.Contracts.PhaseOperationType;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
    /// <summary>
    /// The server URI is the one shared setting: the project server client, every file operation
    /// and every permission or name check are aimed at it, so one instance always talks to one
    /// server.
    /// </summary>
    public class ProjectServerCommuteClient : ICommuteClient
    {
        private readonly Uri _serverUri;
        private readonly IFileOperationClientFactory _fileOperationClientFactory;
        private readonly IFile _fileWrapper;
        private readonly IDirectory _directoryWrapper;
        private readonly IServerPermissionChecker _serverPermissionChecker;
        /// <summary>
        /// Only serverUri is null-checked. The other dependencies are stored as given, and
        /// serverClientFactory is used at once to build the project server client from the URI's
        /// absolute form.
        /// </summary>
        public ProjectServerCommuteClient(Uri serverUri, IProjectServerClientFactory serverClientFactory,
            IFileOperationClientFactory fileOperationClientFactory, IFile fileWrapper, IDirectory directoryWrapper,
            IServerPermissionChecker serverPermissionChecker)
        {
            _serverUri = serverUri ?? throw new ArgumentNullException(nameof(serverUri));
			_fileOperationClientFactory = fileOperationClientFactory;
            _fileWrapper = fileWrapper;
            _directoryWrapper = directoryWrapper;
            _serverPermissionChecker = serverPermissionChecker;
            ProjectServerClient = serverClientFactory.CreateProjectServerClient(_serverUri.AbsoluteUri);
        }

        /// <summary>
        /// Each transfer gets its own file operation, tied to the operation id the server issued
        /// for it and opened for reading (download) or writing (upload).
        /// </summary>
        private IFileOperation CreateFileOperation(Uri uri, Guid operationId, FileAccess fileAccess)
            => _fileOperationClientFactory.CreateFileOperation(uri, operationId, fileAccess);
        
        /// <summary>
        /// Built once in the constructor and reused for every server call this instance makes.
        /// </summary>
        private IProjectServerClient ProjectServerClient { get; }

        #region ICommuteClient Implementation

        /// <summary>
        /// Fetches the server's publishing status for the project and converts the contract result
        /// into the local model type.
        /// </summary>
        public AsyncServerOperation GetPublishProjectPackageStatus(Guid projectId)
        {
            var contractAsyncServerOperation = ProjectServerClient.GetProjectPackagePublishingStatus(projectId);
            return ContractToProjectServerModelConverter.GetModelAsyncServerOperation(contractAsyncServerOperation);
        }

        public void InitiateCancelPublishProjectPackage(Guid projectId)
        {
            ProjectServerClient.InitiateCancelProjectPackagePublishing(projectId);
        }

        /// <summary>
        /// Returns true only when the upload ran to the end with no cancellation from the handler.
        /// Any cancellation returns false, whatever stage it came at.
        /// </summary>
        public bool InitiatePublishProjectPackage(Guid projectId, string packageFilePath, EventHandler<ProgressEventArgs> progressEventHandler)
        {
            // An empty Guid is rejected as if the argument were null, so the server is never asked
            // to publish to an unidentified project.
            if (projectId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(projectId));
            }

            if (string.IsNullOrEmpty(packageFilePath))
            {
                throw new ArgumentNullException(nameof(packageFilePath));
            }

            var fileInfo = _fileWrapper.FileInfo(packageFilePath);
            // A missing file and a zero-length file are both treated as not found, so no publish
            // operation is started for an empty package.
            if (!fileInfo.Exists || fileInfo.Length == 0)
            {
                throw new FileNotFoundException(
                    string.Format(CultureInfo.CurrentCulture, StringResources.ErrorPackageFileNotFound, fileInfo.FullName), fileInfo.FullName);
            }

            // Passed by reference so the helper can report a cancellation back while it also
            // returns the last percentage it reached.
            bool uploadCancelled = false;
            int lastPercentageValue = WcfInitiatePublishProjectPackage(projectId, packageFilePath, ref uploadCancelled, progressEventHandler);

            //We need to report if the operation was cancelled.
            if (uploadCancelled)
            {
                // A value of 100 means Complete had already been called on the transfer before the
                // final progress event let the handler cancel. The package has then been handed to
                // the server, so only a cancel request for the queued publish can undo it; at 5,
                // 95 or a mid-upload value the transfer itself was cancelled instead.
                if (lastPercentageValue == 100)
                {
                    //In most cases the server did successfully queue the package for publishing.
                    //So we need to initiate the cancellation of the queued publish
                    InitiateCancelPublishProjectPackage(projectId);
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// File.Create creates the target file or truncates an existing one, and the using block
        /// disposes the stream once the download returns or throws.
        /// </summary>
        public SynchronizationPackageInfo DownloadProjectPackage(Guid projectId, string packageFilePath,
            EventHandler<DownloadProjectPackageEventArgs> progressEventHandler)
        {
            using (Stream fs = File.Create(packageFilePath))
            {
                // No timestamp is passed here, while DownloadSynchronizationPackage forwards one,
                // so both public download paths share one core routine that differs only in that
                // argument.
                return DownloadSynchronizationPackageCore(projectId, fs, null, progressEventHandler);
            }
        }

        /// <summary>
        /// Only asks the server about a newer package for the given timestamp and converts the
        /// answer. No bytes are transferred.
        /// </summary>
        public SynchronizationPackageInfo HasNewSynchronizationPackage(Guid projectId,
            DateTime latestPackageTimeStamp)
        {
            var contractSynchronizationPackageInfo = ProjectServerClient.HasNewSynchronizationPackage(projectId, latestPackageTimeStamp);
            return ContractToProjectServerModelConverter.GetModelSynchronizationPackageInfo(contractSynchronizationPackageInfo);
        }

        public SynchronizationPackageInfo DownloadSynchronizationPackage(Guid projectId, Stream packageStream,
            DateTime latestPackageTimeStamp, EventHandler<DownloadProjectPackageEventArgs> progressEventHandler)
        {
            return DownloadSynchronizationPackageCore(projectId, packageStream, latestPackageTimeStamp,
                progressEventHandler);
        }

        /// <summary>
        /// Returns true when the requested version has been moved to filePath, and false when the
        /// handler cancelled the download.
        /// </summary>
        public bool GetFileVersion(Guid projectId, string filePath, Guid languageFileId,
            int versionNumber, EventHandler<FileTransferEventArgs> progressEventHandler)
        {
            // The version is first written to a randomly named file in the temp folder, so a
            // cancelled or partial download never touches the file at filePath.
            string tempFilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            bool downloadCancelled = false;
            // The server issues the operation id for this exact language file and version number,
            // and the file operation below reads through that id.
            Guid operationId = ProjectServerClient.InitiateFileVersionDownload(projectId, languageFileId, versionNumber);

            IFileOperation fileTransferClient = CreateFileOperation(_serverUri,
                operationId, FileAccess.Read);

            // Each progress callback feeds the current flag into the helper and stores its result.
            // Once a handler has cancelled, the flag stays true for all later callbacks.
            fileTransferClient.Download(tempFilePath, (sender, args) => downloadCancelled =
                HandleGetFileVersionProgress(progressEventHandler, args, downloadCancelled));

            // Cancel releases the transfer when the handler stopped it. Otherwise Complete ends
            // the operation normally before the temp file is moved.
            if (downloadCancelled)
                // Clean up the file transfer client.
                fileTransferClient.Cancel();
            else
                fileTransferClient.Complete();

            return OnGetFileVersionsDownloadFinish(downloadCancelled, tempFilePath, filePath);
        }

        public IList<ServerProject> GetPublishedProjects(string organizationPath, bool includeProjectsFromChildOrganizations, IList<ProjectStatus> projectStatus)
        {
            // A null or empty status list means no filtering, so the overload without a status
            // argument is called.
            if (projectStatus == null || projectStatus.Count == 0)
            {
                var projects =
                    ProjectServerClient.GetPublishedProjects(organizationPath, includeProjectsFromChildOrganizations);

                return ContractToProjectServerModelConverter.GetModelServerProjects(projects);
            }

            // Each local status is converted and all are OR-ed into one contract value, starting
            // from the enum's default. For example, a list of two statuses becomes a single value
            // with both of their bits set, and the server is queried once with it.
            var contractStatus = projectStatus.Select(s =>
                    ProjectServerModelsToContractConverter.GetContractProjectStatus(s))
                .Aggregate(default(ContractProjectStatus), (a, c) => a | c);

            var serverProjects =
                ProjectServerClient.GetPublishedProjects(organizationPath, includeProjectsFromChildOrganizations,
                    contractStatus);

            return ContractToProjectServerModelConverter.GetModelServerProjects(serverProjects);
        }

        public ServerProjectInfo[] GetServerProjectInformation(Guid[] projectIds)
        {
            var contractServerProjects = ProjectServerClient.GetServerProjectInformation(projectIds);
            // The converted sequence is materialized into an array, as the interface signature
            // requires.
            return ContractToProjectServerModelConverter.GetModelServerProjectInfos(contractServerProjects).ToArray();
        }

        public void CheckOutLanguageFiles(Guid projectId, Guid[] languageFileIds)
        {
            ProjectServerClient.CheckOutFiles(projectId, languageFileIds);
        }

        public void UndoExternalCheckOutFiles(Guid projectId, Guid[] languageFileIds)
        {
            ProjectServerClient.UndoCheckOutFiles(projectId, languageFileIds);
        }

        public void RollBackAutoUploadedVersion(Guid[] languageFileIds)
        {
            ProjectServerClient.RollBackAutoUploadedVersion(languageFileIds);
        }

        /// <summary>
        /// Returns false only when the handler cancelled during a file upload. The metadata-only
        /// path and a completed upload both return true.
        /// </summary>
        public bool AddOrUpdateProjectFiles(Guid projectId, ProjectFileInfo[] newProjectFileInfo,
            EventHandler<FileTransferEventArgs> progressEventHandler)
        {
            if (projectId == Guid.Empty)
                throw new ArgumentNullException(nameof(projectId));

            // Every entry, and the language files and versions nested in it, is validated before
            // any server call, so bad input throws before server state is changed.
            foreach (var fi in newProjectFileInfo)
                ValidateNewProjectFileInfo(fi);

            // A lazy query: each later enumeration runs the two SelectMany calls again over the
            // same input arrays. Any, UploadFileVersions' loops and its byte total all rely on
            // that repeated, same-order enumeration.
            var newFileVersions = newProjectFileInfo.SelectMany(pfi => pfi.NewLanguageFileInfo)
                .SelectMany(lfi => lfi.NewFileVersions);

            var contractProjectFileInfos =
                ProjectServerModelsToContractConverter.GetContractProjectFileInfos(newProjectFileInfo);

            if (newFileVersions.Any())
            {
                // The server answers with one upload entry per file version, each carrying the
                // operation id that the matching upload has to use.
                var fileVersionUploadInfos = ProjectServerClient.InitiateProjectFileUpdate(projectId,
                    contractProjectFileInfos);

                var localFileVersionUploadInfos =
                    ContractToProjectServerModelConverter.GetModelFileVersionUploadInfo(fileVersionUploadInfos);

                return UploadFileVersions(localFileVersionUploadInfos, newFileVersions,
                    progressEventHandler);
            }

            // Do not go through file uploading as there are no file versions
            // which have to be uploaded. This can occur when only newly added languages
            // have been defined locally (in MideLix).
            ProjectServerClient.UpdateProjectFiles(projectId, contractProjectFileInfos);
            return true;
        }

        public void CheckInLanguageFiles(Guid projectId, Guid[] languageFileIds, string comment)
        {
            ProjectServerClient.CheckInFiles(projectId, languageFileIds, comment);
        }

        public void DeleteProject(Guid projectId)
        {
            ProjectServerClient.DeleteProject(projectId);
        }

        public LanguageFileVersion[] GetLanguageFileVersions(Guid languageFileId,
            bool includePendingChenckinFiles = false)
        {
            var contractFileVersions = ProjectServerClient.GetLanguageFileVersions(languageFileId);
            // Versions for one language file are fetched and converted into a model array. Only
            // the language file id is sent to the server.
            return ContractToProjectServerModelConverter.GetModelLanguageFileVersions(contractFileVersions).ToArray();
        }

        /// <summary>
        /// Uses the same argument and file checks as publishing. The settings package then goes up
        /// through a write operation in one call, with no progress reporting and no cancellation.
        /// </summary>
        public void UpdateProjectSettings(Guid projectId, string packageFilePath)
        {
            if (projectId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(projectId));
            }

            if (string.IsNullOrEmpty(packageFilePath))
            {
                throw new ArgumentNullException(nameof(packageFilePath));
            }

            var fileInfo = _fileWrapper.FileInfo(packageFilePath);
            if (!fileInfo.Exists || fileInfo.Length == 0)
            {
                throw new FileNotFoundException(
                    string.Format(CultureInfo.CurrentCulture, StringResources.ErrorPackageFileNotFound, fileInfo.FullName), fileInfo.FullName);
            }

            // The server opens the settings update and hands back the operation id that the upload
            // below is tied to.
            var operationId = ProjectServerClient.InitiateProjectSettingsUpdate(projectId);

            var fileTransferClient = CreateFileOperation(_serverUri, operationId, FileAccess.Write);

            fileTransferClient.Upload(packageFilePath);

            // Complete is called straight after the upload. If Upload throws, the operation is
            // neither completed nor cancelled here.
            fileTransferClient.Complete();
        }

        public void UpdateProjectStatus(Guid projectId, ProjectStatus status)
        {
            var contractProjectStatus = ProjectServerModelsToContractConverter.GetContractProjectStatus(status);
            ProjectServerClient.UpdateProjectStatus(projectId, contractProjectStatus);
        }

        public void SetFileAssignments(Guid projectId, AssignmentInfo assignments)
        {
            var contractAssignments = ProjectServerModelsToContractConverter.GetContractAssignmentInfo(assignments);
            // The single local assignment object is converted and wrapped in a one-element array,
            // the form the server call takes.
            ProjectServerClient.SetFileAssignments(projectId, new[] {contractAssignments});
        }

        public void ChangeCurrentPhase(Guid projectId, PhaseOperationInfo[] phaseOperations)
        {
            // The phase operations are converted as a whole array and sent to the server in a
            // single call.
            var contractPhaseOperations =
                ProjectServerModelsToContractConverter.GetContractPhaseOperations(phaseOperations);
            ProjectServerClient.ChangeCurrentPhase(projectId, contractPhaseOperations);
        }

        public ProjectPhaseInfo[] GetProjectPhases(Guid projectId)
        {
            var contractProjectPhaseInfo = ProjectServerClient.GetProjectPhases(projectId);
            return ContractToProjectServerModelConverter.GetModelFromProjectPhaseInfo(contractProjectPhaseInfo);
        }

        #endregion

        /// <summary>
        /// Reports progress on a fixed scale: 5 once the server has registered the upload, 5 to 95
        /// while bytes move, 95 when the upload ends, and 100 once Complete has queued the package.
        /// Whichever value was last reported before a cancellation is returned, so the caller knows
        /// how far things got.
        /// </summary>
        private int WcfInitiatePublishProjectPackage(Guid projectId, string packageFilePath, ref bool uploadCancelled, EventHandler<ProgressEventArgs> progressEventHandler)
        {
            // The package length is read once here and used as the divisor for every percentage
            // during the upload.
            var fi = _fileWrapper.FileInfo(packageFilePath);
            var operationId = ProjectServerClient.InitiateProjectPackagePublishing(projectId, packageFilePath);

            var client =
                CreateFileOperation(_serverUri, operationId, FileAccess.Write);

            //percent complete reporting
            //responsibility of the client is to cancel the upload if returned value is true
            uploadCancelled = HandleInitiatePublishProjectPackageProgress(progressEventHandler, StringResources.MsgRegisteredPackageUpload, 5, uploadCancelled);
            // A handler that cancels at the 5% step stops the operation before any byte is sent.
            if (uploadCancelled)
            {
                client.Cancel();
                return 5;
            }

            int percentComplete = 0;
            // A lambda cannot use a ref parameter, so the callback works on this local copy, and
            // the result is written back to uploadCancelled after the upload.
            bool cancelledUpload = uploadCancelled;
            client.Upload(packageFilePath, (sender, args) =>
            {
                //the remaining 90% belongs to package upload
                percentComplete = (int) ((double) args.BytesTransferred / fi.Length * 90 + 5);
                cancelledUpload = HandleInitiatePublishProjectPackageProgress(progressEventHandler, StringResources.MsgPackageUploading, percentComplete, cancelledUpload);
                if (cancelledUpload)
                {
                    // Setting args.Cancel asks the running upload to stop, and client.Cancel ends
                    // the server operation.
                    args.Cancel = true;
                    client.Cancel();
                }
            });

            if (cancelledUpload)
            {
                uploadCancelled = true;
                return percentComplete;
            }

            // After the bytes are sent, the handler gets one more chance to cancel at 95%, and the
            // operation is still not completed at that point.
            uploadCancelled = HandleInitiatePublishProjectPackageProgress(progressEventHandler, StringResources.MsgPackageUploaded, 95, uploadCancelled);
            if (uploadCancelled)
            {
                client.Cancel();
                return 95;
            }

            client.Complete();
            // This event comes after Complete, so a cancellation here can no longer stop the
            // transfer. It only sets the flag, and together with the returned 100 that leads the
            // caller to request a cancel of the queued publish.
            uploadCancelled = HandleInitiatePublishProjectPackageProgress(progressEventHandler, StringResources.MsgPackagePublishingQueued, 100, uploadCancelled);

            return 100;
        }

        /// <summary>
        /// Raises one progress event and returns true when either the incoming flag was already set
        /// or the handler set Cancel. A null handler returns the incoming flag unchanged, so a
        /// cancellation is never cleared.
        /// </summary>
        private bool HandleInitiatePublishProjectPackageProgress(EventHandler<ProgressEventArgs> progressEventHandler, string message, int percentComplete, bool uploadCancelled)
        {
            if (progressEventHandler != null)
            {
                var e = new ProgressEventArgs
                {
                    CurrentOperationDescription = message,
                    PercentComplete = percentComplete
                };

                progressEventHandler(this, e);

                if (e.Cancel)
                    uploadCancelled = true;
            }

            return uploadCancelled;
        }

        /// <summary>
        /// On cancel, the temp file is deleted if it exists and false is returned.
        /// </summary>
        private bool OnGetFileVersionsDownloadFinish(bool downloadCancelled,
            string tempFilePath, string filePath)
        {
            if (downloadCancelled)
            {
                // Clean up after ourselves.
                if (_fileWrapper.Exists(tempFilePath))
                    _fileWrapper.Delete(tempFilePath);

                return false;
            }

            // Handle successful download. We should move the temp file to the request path.
            if (_fileWrapper.Exists(filePath))
                _fileWrapper.Delete(filePath);
            else if (!_directoryWrapper.Exists(Path.GetDirectoryName(filePath)))
                _directoryWrapper.CreateDirectory(Path.GetDirectoryName(filePath));

            _fileWrapper.Move(tempFilePath, filePath);

            return true;
        }

        /// <summary>
        /// Overall and per-file counts are the same here because a version download moves a single
        /// file. A cancel sets both the returned flag and args.Cancel, so the running download
        /// stops as well.
        /// </summary>
        private bool HandleGetFileVersionProgress(EventHandler<FileTransferEventArgs> progressEventHandler,
            FileOperationEventArgs args, bool downloadCancelled)
        {
            if (progressEventHandler != null)
            {
                var e = new FileTransferEventArgs
                {
                    BytesTransferred = args.BytesTransferred,
                    TotalBytes = args.TotalBytes,
                    FileBytesTransferred = args.BytesTransferred,
                    FileTotalBytes = args.TotalBytes,
                };

                progressEventHandler(this, e);

                if (e.Cancel)
                {
                    downloadCancelled = true;
                    args.Cancel = true;
                }
            }

            return downloadCancelled;
        }

        /// <summary>
        /// Handles the download of the synchronization package.
        /// </summary>
        /// <param name="projectId">The project id to download the synchronization data for.</param>
        /// <param name="packageStream">The stream object where the package would be downloaded to.</param>
        /// <param name="latestPackageTimeStamp">The timestamp of the last synchronization package.</param>
        /// <param name="progressEventHandler">The progress event handler.</param>
        /// <returns>Returns SynchronizationPackageInfo instance, or null if the download was cancelled</returns>
        private SynchronizationPackageInfo DownloadSynchronizationPackageCore(Guid projectId, Stream packageStream,
            DateTime? latestPackageTimeStamp, EventHandler<DownloadProjectPackageEventArgs> progressEventHandler)
        {
            if (projectId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(projectId));
            }
            if (packageStream == null)
            {
                throw new ArgumentNullException(nameof(packageStream));
            }

            // Stays empty when the server hands out no operation id, and in that case the method
            // returns before using it.
            var operationId = Guid.Empty;

            var downloadInfo = ProjectServerClient.InitiateSynchronizationDataDownload(projectId,
                latestPackageTimeStamp);
            var packageInfo = downloadInfo.PackageInfo;
            // Without an operation id the server has nothing to transfer, so the package info it
            // sent is converted and returned with no download and no progress events.
            if (downloadInfo.OperationId.HasValue)
            {
                operationId = downloadInfo.OperationId.Value;
                packageInfo.NewPackageTimeStamp = downloadInfo.PackageInfo.NewPackageTimeStamp;
            }
            else
            {
                return ContractToProjectServerModelConverter.GetModelSynchronizationPackageInfo(packageInfo);
            }
            var fileDownloadClient = CreateFileOperation(_serverUri, operationId, FileAccess.Read);
            
            // The handler first sees 5% once the operation is registered. A cancel here drops the
            // operation before any byte is read.
            if (progressEventHandler != null)
            {
                var downloadStartedEventArgs = new DownloadProjectPackageEventArgs
                {
                    CurrentOperationDescription = StringResources.MsgRegisteredPackageDownload,
                    PercentComplete = 5
                };

                progressEventHandler(this, downloadStartedEventArgs);

                if (downloadStartedEventArgs.Cancel)
                {
                    fileDownloadClient.Cancel();
                    return null;
                }
            }

            bool downloadCancelled = false;
            fileDownloadClient.Download(packageStream, (sender, args) =>
            {
                if (progressEventHandler != null)
                {

                    var e = new DownloadProjectPackageEventArgs
                    {
                        CurrentOperationDescription = StringResources.MsgPackageDownloading,
                        PercentComplete = (int) ((double) args.BytesTransferred / args.TotalBytes * 95 + 5)
                    };

                    progressEventHandler(this, e);

                    if (e.Cancel)
                    {
                        downloadCancelled = true;
                        args.Cancel = true;
                    }
                }
            });

            // Both the local flag and args.Cancel are set in the callback. The flag is checked
            // here so that the operation is cancelled and null returned instead of Complete being
            // called.
            if (downloadCancelled)
            {
                // Clean up the file transfer client.
                fileDownloadClient.Cancel();
                return null;
            }

            // A cancel at the final 100% event still comes before Complete, so the operation is
            // cancelled and null returned even though every byte has been read.
            if (progressEventHandler != null)
            {
                var downloadFinishedEventArgs = new DownloadProjectPackageEventArgs
                {
                    CurrentOperationDescription = StringResources.MsgPackageDownloaded,
                    PercentComplete = 100
                };

                progressEventHandler(this, downloadFinishedEventArgs);

                if (downloadFinishedEventArgs.Cancel)
                {
                    fileDownloadClient.Cancel();
                    return null;
                }
            }

            fileDownloadClient.Complete();
            return ContractToProjectServerModelConverter.GetModelSynchronizationPackageInfo(packageInfo);
        }

        /// <summary>
        /// Pairs each new file version with the server's upload entry of the same FileId, opens one
        /// write operation per version, uploads the files one after another, then completes or
        /// cancels every operation together.
        /// </summary>
        private bool UploadFileVersions(IEnumerable<FileVersionUploadInfo> fileVersionUploadInfos,
            IEnumerable<FileVersionInfo> newFileVersions, EventHandler<FileTransferEventArgs> progressEventHandler)
        {
            // Assign each file version upload info to an upload client.
            var clients = new List<IFileOperation>();

            foreach (var info in newFileVersions)
            {
                // SingleOrDefault throws when two upload entries share a FileId, and gives null
                // when none does, which leads to the InvalidOperationException below.
                var fileVersionUploadInfo =
                    fileVersionUploadInfos.SingleOrDefault(fv => fv.FileId == info.FileId);

                if (fileVersionUploadInfo == null)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                        StringResources.ErrorFileOperation, info.FileId));
                }

                var fileTransferClient = CreateFileOperation(_serverUri,
                    fileVersionUploadInfo.FileOperationId, FileAccess.Write);

                clients.Add(fileTransferClient);
            }

            // The sum of the local file lengths, used as the overall total in progress events. For
            // example, files of 3 MB and 2 MB give 5 MB.
            var totalBytes = newFileVersions.Aggregate<FileVersionInfo, long>(0,
                (total, fv) => total + new FileInfo(fv.LocalFilePath).Length);

            long uploaded = 0;
            bool uploadCancelled = false;

            // Upload the files and report progress when a progress event handler is given.
            int i = 0;

            foreach (var newFileVersion in newFileVersions)
            {
                // The index lines up with the order in which the clients were created, because
                // both loops walk the same query in the same order.
                var fileTransferClient = clients[i];
                // A copy of the bytes uploaded so far, taken before this file starts. With the 3
                // MB and 2 MB files, the second file reports 3 MB plus its own progress, so 1 MB
                // into it the total reads 4 MB of 5 MB.
                var uploaded1 = uploaded;
                fileTransferClient.Upload(newFileVersion.LocalFilePath,
                    (sender, args) =>
                    {
                        if (progressEventHandler != null)
                        {
                            var e = new FileTransferEventArgs
                            {
                                BytesTransferred = uploaded1 + args.BytesTransferred,
                                TotalBytes = totalBytes,
                                FileBytesTransferred = args.BytesTransferred,
                                FileTotalBytes = args.TotalBytes,
                            };

                            progressEventHandler(this, e);

                            if (e.Cancel)
                            {
                                uploadCancelled = true;
                                args.Cancel = true;
                            }
                        }
                    });

                // After a cancel, the remaining files are not started.
                if (uploadCancelled)
                {
                    break;
                }

                // Adds the finished file's length so the next file's progress starts from the
                // right running total.
                uploaded += new FileInfo(newFileVersion.LocalFilePath).Length;
                i++;
            }

            // Cancel or complete the file transfer clients.
            foreach (var fileTransferClient in clients)
            {
                // All operations share one outcome: on cancel even the files that already finished
                // are cancelled, and otherwise each one is completed.
                if (uploadCancelled)
                    fileTransferClient.Cancel();
                else
                    fileTransferClient.Complete();
            }

            return !uploadCancelled;
        }

        /// <summary>
        /// A project file needs a non-empty id, a name when the action is Add or Update, and a
        /// non-null list of language files, each of which is checked in turn.
        /// </summary>
        private static void ValidateNewProjectFileInfo(ProjectFileInfo newProjectFileInfo)
        {
            if (newProjectFileInfo == null)
                throw new ArgumentNullException(nameof(newProjectFileInfo));

            if (newProjectFileInfo.ProjectFileId == Guid.Empty)
                throw new ArgumentException(StringResources.ErrorProjectFileIdNotSpecified, nameof(newProjectFileInfo));

            if (newProjectFileInfo.Action == ProjectFileAction.Add ||
                newProjectFileInfo.Action == ProjectFileAction.Update)
                if (string.IsNullOrEmpty(newProjectFileInfo.Name))
                    throw new ArgumentException(StringResources.ErrorProjectNameNotSpecified,
                        nameof(newProjectFileInfo));

            if (newProjectFileInfo.NewLanguageFileInfo == null)
                throw new ArgumentException(StringResources.ErrorNewLanguageFileInfoNotSpecified,
                    nameof(newProjectFileInfo));

            foreach (var lfi in newProjectFileInfo.NewLanguageFileInfo)
                ValidateNewLanguageFileInfo(lfi);
        }

        /// <summary>
        /// A language code is required for every action except RemoveTargetLanguage. The versions
        /// list has to be present, though it may be empty.
        /// </summary>
        private static void ValidateNewLanguageFileInfo(LanguageFileInfo newLanguageFileInfo)
        {
            if (newLanguageFileInfo == null)
                throw new ArgumentNullException(nameof(newLanguageFileInfo));

            if (newLanguageFileInfo.LanguageFileId == Guid.Empty)
                throw new ArgumentException(StringResources.ErrorLanguageFileIdNotSpecified,
                    nameof(newLanguageFileInfo));

            if ((newLanguageFileInfo.Action != LanguageFileAction.RemoveTargetLanguage) &&
                string.IsNullOrEmpty(newLanguageFileInfo.LanguageCode))
                throw new ArgumentException(StringResources.ErrorLanguageCodeNotSpecified,
                    nameof(newLanguageFileInfo));

            if (newLanguageFileInfo.NewFileVersions == null)
                throw new ArgumentException(StringResources.ErrorNewFileVersionsNotSpecified,
                    nameof(newLanguageFileInfo));

            foreach (var fv in newLanguageFileInfo.NewFileVersions)
                ValidateNewFileVersionInfo(fv);
        }

        /// <summary>
        /// Every version has to name an existing local file and carry a timestamp greater than
        /// zero, so the uploads that follow can open and measure each file.
        /// </summary>
        private static void ValidateNewFileVersionInfo(FileVersionInfo newFileVersionInfo)
        {
            if (newFileVersionInfo == null)
                throw new ArgumentNullException(nameof(newFileVersionInfo));

            if (newFileVersionInfo.FileId == Guid.Empty)
                throw new ArgumentException(StringResources.ErrorFileIdNotSpecified, nameof(newFileVersionInfo));

            if (!File.Exists(newFileVersionInfo.LocalFilePath))
                throw new FileNotFoundException(
                    string.Format(CultureInfo.CurrentCulture, StringResources.ErrorNewFileNotAdded,
                        newFileVersionInfo.LocalFilePath), newFileVersionInfo.LocalFilePath);

            if (newFileVersionInfo.TimeStamp <= 0)
                throw new ArgumentException(StringResources.ErrorInvalidTimeStamp, nameof(newFileVersionInfo));
        }

        #region Incoming

        public List<string> UserHasPermission(Guid projectId, string permission)
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        public ServerProject GetProject(Guid projectId)
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        public void ForceCheckIn(Guid projectId, Guid languageFileId)
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        public void UndoOnlineCheckOutFiles(Guid projectId, Guid languageFileId)
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        public Task<List<ProjectTemplateInfo>> GetProjectTemplatesAsync()
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        public ProjectTemplateDetails GetProjectTemplate(Guid guid)
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        public ProjectTemplateDetails QueryTemplateDetails(string templatePath)
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        public void DownloadProjectTemplate(Guid templateId, string templatePath)
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        public void DeleteTemplate(Guid templateId)
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        public Guid CreateTemplate(TemplateBody body)
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        public string GetResourceGroupPath(Guid organizationId)
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        public DefinitionsList GetCustomFields(bool isHidden, bool isReadOnly, bool showAll, string resourceTypes)
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        public void UploadProjectTemplate(string templateId, string templatePath, string templateName)
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        public List<ProjectCustomField> GetProjectCustomFields(Guid projectId, bool isHidden)
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        public Guid UpdateProjectTemplate(string templateId, TemplateBody templateBody)
        {
            throw new NotImplementedException(StringResources.ProjectServer_UpdateMessage);
        }

        #endregion

        public bool HasPermission(Guid resourceGroupId, string permission)
        {
            return _serverPermissionChecker.HasPermission(_serverUri.AbsoluteUri,
                resourceGroupId, permission);
        }

        /// <summary>
        /// Returns true as soon as any one group grants the permission, and false for an empty
        /// array.
        /// </summary>
        public bool HasPermission(Guid[] resourceGroupIds, string permission)
        {
            return resourceGroupIds.Any(resourceGroupId => _serverPermissionChecker.HasPermission(_serverUri.AbsoluteUri,
                resourceGroupId, permission));
        }

        /// <summary>
        /// A name counts as valid only if every group reports it as available. The loop stops at
        /// the first group that does not, and an empty array gives true.
        /// </summary>
        public bool IsValidProjectName(Guid[] resourceGroupIds, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            bool isValid = true;

            // A new user-manager client is created for each call and disposed when the using block
            // ends.
            using (var identityModelClient = new UserManagerClient(_serverUri.AbsoluteUri, null))
            {
                foreach (var resourceGroupId in resourceGroupIds)
                {
                    isValid = identityModelClient.IsProjectNameAvailable(resourceGroupId, name);
                    if (!isValid)
                        break;
                }
                return isValid;
            }
        }

        public Guid GetResourceGroupId(string organizationPath)
        {
            if (string.IsNullOrEmpty(organizationPath))
            {
                throw new ArgumentNullException(nameof(organizationPath));
            }

            // The organization path is resolved through a user-manager client that exists for this
            // single call.
            using (var identityModelClient = new UserManagerClient(_serverUri.AbsoluteUri, null))
            {
                return identityModelClient.GetResourceGroupId(organizationPath);
            }
        }
    }
}
