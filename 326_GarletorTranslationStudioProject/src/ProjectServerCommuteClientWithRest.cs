/*
 * Implements the ICommuteClient operations against a project server's REST API by turning each
 * call into a request on one REST client made from the server URI. Most members convert the
 * platform model to the SDK model with ProjectServerModelToGSModelConverter, make one call, and
 * convert the reply back with GSModelToProjectServerModelConverter. Transfers buffer the whole
 * payload in memory and copy it through the progress stream, so caller handlers can report
 * progress and cancel. Publishing starts an upload without awaiting it, then polls the publishing
 * status until the server reports a job. Permission and resource-group queries go to the
 * permission checker and to user-manager clients made per call, not to the REST client.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.IO;
using Garletor.Desktop.Platform.ServerConnectionPlugin.ProjectServer;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.Threading;
using Garletor.ProjectApi.Server;
using Garletor.ProjectApi.Server.Model;
using Garletor.ProjectApi.Server.Model.CustomAttributes;
using Garletor.ProjectApi.Server.Model.ProjectTemplates;
using Garletor.TranslationStudio.ProjectServerPlugin.Converters;
using Garletor.TranslationStudio.ProjectServerPlugin.Utilities;
using GARLETOR.ApiClientSDK.GS;
using GARLETOR.ApiClientSDK.GS.Models;
using AssignmentInfo = Garletor.ProjectApi.Server.Model.AssignmentInfo;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using ProjectFileInfo = Garletor.ProjectApi.Server.Model.ProjectFileInfo;
using ProjectStatus = Garletor.ProjectApi.Server.Model.ProjectStatus;
using PublishOperationStatusInfo = GARLETOR.ApiClientSDK.GS.Models.PublishOperationStatusInfo;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
    /// <summary>
    /// Each instance is bound to one server URI, and the REST client is made once at construction
    /// and shared by every member.
    /// </summary>
    internal class ProjectServerCommuteClientWithRest : ICommuteClient
    {
        #region private fields

        private readonly Uri _serverUri;
        private readonly IProgressFileStream _progressFileStream;
        private readonly IFile _fileWrapper;
        private readonly IDirectory _directoryWrapper;
        private readonly IServerPermissionChecker _serverPermissionChecker;
        private readonly IUserManagerClientFactory _userManagerClientFactory;
        private readonly IJoinableTaskFactory _joinableTaskFactory;

        /// <summary>
        /// Made from the absolute URI in the constructor and logged out when the application stops;
        /// no member replaces it.
        /// </summary>
        private readonly IProjectServerRestClient _projectServerRestClient;
        #endregion

        public ProjectServerCommuteClientWithRest(Uri serverUri, IProjectServerClientFactory serverClientFactory,
            IProgressFileStream progressFileStream, IFile fileWrapper, IDirectory directoryWrapper,
            IServerPermissionChecker serverPermissionChecker, IUserManagerClientFactory userManagerClientFactory,
            IEventAggregator eventAggregator, IJoinableTaskFactory joinableTaskFactory)
        {
            _serverUri = serverUri;
            _progressFileStream = progressFileStream;
            _fileWrapper = fileWrapper;
            _directoryWrapper = directoryWrapper;
            _serverPermissionChecker = serverPermissionChecker;
            _userManagerClientFactory = userManagerClientFactory;
            _joinableTaskFactory = joinableTaskFactory;

            // The client is built before the stop subscription, so the logout handler always has a
            // client to use.
            _projectServerRestClient = serverClientFactory.CreateProjectServerRestClient(_serverUri.AbsoluteUri);
            eventAggregator.GetEvent<OnApplicationStopEvent>().Subscribe(OnApplicationStop);
        }

        private void OnApplicationStop(OnApplicationStopEvent @event)
        {
            // The handler is synchronous, so the async logout is run to completion through the
            // joinable task factory before the handler returns.
            _joinableTaskFactory.Run(async () =>
            {
                await _projectServerRestClient.LogoutAsync().ConfigureAwait(false);
            });
        }

        #region ICommuteClient

        public Guid UpdateProjectTemplate(string templateId, TemplateBody templateBody)
        {
            // The platform template body is mapped to the SDK body; the server's reply, a Guid, is
            // returned unchanged.
            var body = ProjectServerModelToGSModelConverter.GSTemplateBody(templateBody);
            return _projectServerRestClient.UpdateProjectTemplate(templateId, body);
        }

        public void UploadProjectTemplate(string templateId, string templatePath, string templateName)
        {
            // Opened read-only and disposed when the upload call returns, so the stream must not
            // be used after the REST call.
            using (var fileStream = _fileWrapper.Create(templatePath, FileMode.Open, FileAccess.Read))
            {
                _projectServerRestClient.UploadProjectTemplate(templateId, fileStream.Content, templateName);
            }
        }

        public DefinitionsList GetCustomFields(bool isHidden, bool isReadOnly, bool showAll, string resourceTypes)
        {
            // The four filters are passed to the server as given and only the reply is converted.
            var fieldsList = _projectServerRestClient.GetCustomFields(isHidden, isReadOnly, showAll, resourceTypes);
            return GSModelToProjectServerModelConverter.GetDefinitionsList(fieldsList);
        }

        public List<ProjectCustomField> GetProjectCustomFields(Guid projectId, bool isHidden)
        {
            var customFields = _projectServerRestClient.GetProjectCustomFields(projectId, isHidden);
            return GSModelToProjectServerModelConverter.GetProjectCustomFields(customFields);
        }

        public async Task<List<ProjectTemplateInfo>> GetProjectTemplatesAsync()
        {
            // The only awaited member here; conversion happens after the task finishes, so a
            // failed request throws before any conversion.
            var templates = await _projectServerRestClient.GetProjectTemplatesAsync();
            return GSModelToProjectServerModelConverter.GetProjectTemplates(templates);
        }

        public ProjectTemplateDetails GetProjectTemplate(Guid guid)
        {
            // The server identifies templates by string, so the Guid is sent in its default
            // hyphenated form.
            var templateDetails = _projectServerRestClient.GetProjectTemplate(guid.ToString());
            return GSModelToProjectServerModelConverter.GetProjectTemplateDetails(templateDetails);
        }

        public ProjectTemplateDetails QueryTemplateDetails(string templatePath)
        {
            // The XML is parsed and saved again, so malformed XML throws here before any request,
            // and the server gets the re-serialized text rather than the raw file bytes.
            var templateDoc = System.Xml.Linq.XDocument.Load(templatePath);
            string templateContent;
            using(var ms = new MemoryStream())
            {
                templateDoc.Save(ms);
                // Rewinding is needed because Save leaves the position at the end; without it
                // ReadToEnd would return an empty string.
                ms.Position = 0;
                using(var sr = new StreamReader(ms))
                {
                    templateContent = sr.ReadToEnd();
                }
            }

            var templateDetails = _projectServerRestClient.QueryTemplateDetails(templateContent);
            return GSModelToProjectServerModelConverter.GetProjectTemplateDetails(templateDetails);
        }

        public void DownloadProjectTemplate(Guid templateId, string templatePath)
        {
            // The whole template comes back as one byte array, so it is held in memory before
            // anything is written.
            var fileData = _projectServerRestClient.ProjectTemplateDownload(templateId);

            // The target file is created before the copy; the progress stream then copies the
            // buffered bytes into it.
            using (var fileStream = _fileWrapper.Create(templatePath))
            using (Stream downloadStream = new MemoryStream(fileData))
            {
                _progressFileStream.CopyStream(downloadStream, fileStream.Content);
            }
        }

        public void DeleteTemplate(Guid templateId)
        {
            // The server takes template ids as strings, so the Guid is converted first.
            _projectServerRestClient.DeleteTemplate(templateId.ToString());
        }

        public Guid CreateTemplate(TemplateBody body)
        {
            var restBody = ProjectServerModelToGSModelConverter.GSTemplateBody(body);
            // The reply Guid is returned as the new template's id.
            return _projectServerRestClient.CreateProjectTemplate(restBody);
        }

        public ServerProject GetProject(Guid projectId)
        {
            var project = _projectServerRestClient.GetProject(projectId);
            return GSModelToProjectServerModelConverter.ConvertProject(project);
        }

        public List<string> UserHasPermission(Guid projectId, string permission)
        {
            // The server's list is passed straight back without conversion.
            return _projectServerRestClient.UserHasPermission(projectId, permission);
        }

        /// <summary>
        /// Splits the incoming files into three upload batches sent in a fixed order: new language
        /// files on existing entries, whole new files, then updates. Copies are built for the first
        /// and third batches, so the filtering never changes the caller's arrays. Returns true in
        /// every path that does not throw; a failed upload throws out of this method after its
        /// streams are disposed.
        /// </summary>
        public bool AddOrUpdateProjectFiles(Guid projectId, ProjectFileInfo[] newProjectFileInfo,
            EventHandler<FileTransferEventArgs> progressEventHandler)
        {
            var newLanguagesToBeUploaded = new List<ProjectFileInfo>();

            foreach (var projectFile in newProjectFileInfo)
            {
                // The upload endpoint expects only LanguageFileInfos with the 'Create' action. If a 'ProjectFileInfo' contains a new update the endpoint will add it upwards 
                if (projectFile.NewLanguageFileInfo.Any(file => file.Action == LanguageFileAction.Create))
                {
                    // For example, a file whose language files are [Create, Update] is copied here
                    // with only [Create], and that copy goes to the new-file-version endpoint.
                    newLanguagesToBeUploaded.Add(new ProjectFileInfo
                    {
                        Action = projectFile.Action,
                        FilterDefinition = projectFile.FilterDefinition,
                        Name = projectFile.Name,
                        Path = projectFile.Path,
                        ProjectFileId = projectFile.ProjectFileId,
                        Role = projectFile.Role,
                        NewLanguageFileInfo = projectFile.NewLanguageFileInfo.Where(l => l.Action == LanguageFileAction.Create).ToArray()
                    });
                }
            }

            // Files with action Add go to the new-file endpoint whole, with all their language
            // files, so an added file that also has a 'Create' language file is uploaded in both
            // batches.
            var newProjectFiles = newProjectFileInfo.Where(p => p.Action == ProjectFileAction.Add).ToList();
            // Filled below with copies of files whose action is Update or UpdateLanguageFiles;
            // other actions never enter this batch.
            var projectFilesWithLanguages = new List<ProjectFileInfo>();

            foreach (var projectFile in newProjectFileInfo)
            {
                // Update files keep only their 'Update' language files here; the upload body then
                // drops any language file that has no versions.
                // The upload operation sends the new versions of existing files as UpdateLanguageFiles with
                // AddFileVersionsOnly language files; both go up as updates.
                if (projectFile.Action == ProjectFileAction.Update || projectFile.Action == ProjectFileAction.UpdateLanguageFiles)
                {
                    // For example, language files [Update, Create, AddFileVersionsOnly] are kept
                    // as [Update, AddFileVersionsOnly]; GetFileUploadBody later drops any of these
                    // that carry no versions.
                    projectFilesWithLanguages.Add(new ProjectFileInfo
                    {
                        Action = projectFile.Action,
                        FilterDefinition = projectFile.FilterDefinition,
                        Name = projectFile.Name,
                        Path = projectFile.Path,
                        ProjectFileId = projectFile.ProjectFileId,
                        Role = projectFile.Role,
                        NewLanguageFileInfo = projectFile.NewLanguageFileInfo.Where(l => l.Action == LanguageFileAction.Update || l.Action == LanguageFileAction.AddFileVersionsOnly).ToArray()
                    });
                }
            }

            // The first batch uses UploadNewFileVersion, the only call here that targets existing
            // project files.
            if (newLanguagesToBeUploaded.Any())
            {
                var languageGSFiles = GetFileUploadBody(newLanguagesToBeUploaded);
                // No request is made when none of the language files has a new version, because no
                // file streams were collected.
                if (languageGSFiles.Files.Count > 0)
                {
                    var cts = new CancellationTokenSource();
                    try
                    {
                        _projectServerRestClient.UploadNewFileVersion(projectId, languageGSFiles, cts.Token);
                    }
                    finally
                    {
                        // The body's streams were opened in GetFileStreams and are closed here
                        // even when the upload throws.
                        DisposeFileStreams(languageGSFiles);
                    }
                }
            }

            // Added files go to UploadNewFiles with every language file they carry, whatever its
            // action.
            if (newProjectFiles.Any())
            {
                var projectGSFiles = GetFileUploadBody(newProjectFiles);
                if (projectGSFiles.Files.Count > 0)
                {
                    var cts = new CancellationTokenSource();
                    try
                    {
                        // Files whose action is Add go here whole; the same request also carries
                        // their metadata.
                        _projectServerRestClient.UploadNewFiles(projectId, projectGSFiles, cts.Token);
                    }
                    finally
                    {
                        DisposeFileStreams(projectGSFiles);
                    }
                }
            }

            // The third batch also uses UploadNewFiles, but its body is built with isLanguageFile
            // set so empty language files are removed.
            if (projectFilesWithLanguages.Any())
            {
                var languageGSFiles = GetFileUploadBody(projectFilesWithLanguages, true);
                // Like the other batches, this one sends nothing when no file versions were found.
                if (languageGSFiles.Files.Any())
                {
                    var cts = new CancellationTokenSource();
                    try
                    {
                        // Update and UpdateLanguageFiles entries are sent through the same
                        // endpoint as added files.
                        _projectServerRestClient.UploadNewFiles(projectId, languageGSFiles, cts.Token);
                    }
                    finally
                    {
                        DisposeFileStreams(languageGSFiles);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds one multipart body from two things: one open stream for each new file version
        /// found under every language file, and the converted project-file metadata.
        /// </summary>
        private GARLETOR.ApiClientSDK.GS.Models.FileUploadBody GetFileUploadBody(
            IEnumerable<ProjectFileInfo> projectFileInfos, bool isLanguageFile = false)
        {
            // Collected across all project files, so one body can hold versions from many files
            // and languages.
            var filesData = new List<FileData>();
            foreach (var projectFile in projectFileInfos)
            {
                foreach (var languageFile in projectFile.NewLanguageFileInfo)
                {
                    foreach (var version in languageFile.NewFileVersions)
                    {
                        // The part name carries the file id before the name, so the server can
                        // match each stream to its version.
                        var fileData = new FileData
                        {
                            Path = version.LocalFilePath,
                            FileName = $"{version.FileId}.{version.FileName}"
                        };
                        filesData.Add(fileData);
                    }
                }
            }

            // Streams were already gathered above, so removing empty language files here only
            // affects the metadata sent.
            if (isLanguageFile)
            {
                foreach (var projectFile in projectFileInfos)
                {
                    // Reassigning NewLanguageFileInfo does not disturb this loop, because foreach
                    // keeps enumerating the array it started with.
                    foreach (var languaageFileInfo in projectFile.NewLanguageFileInfo)
                    {
                        if (!languaageFileInfo.NewFileVersions.Any())
                        {
                            // This writes to the passed ProjectFileInfo objects, which in
                            // AddOrUpdateProjectFiles are the copies, not the caller's originals.
                            projectFile.NewLanguageFileInfo =
                                projectFile.NewLanguageFileInfo.Where(l => l != languaageFileInfo).ToArray();
                        }
                    }
                }
            }

            // The metadata is converted after the filtering above, so empty language files are
            // left out only when isLanguageFile was set.
            return new GARLETOR.ApiClientSDK.GS.Models.FileUploadBody
            {
                ProjectFileInfos =
                    projectFileInfos.Select(pf => ProjectServerModelToGSModelConverter.GetGSProjectFileInfo(pf))
                        .ToArray(),
                Files = GetFileStreams(filesData)
            };
        }

        /// <summary>
        /// Closes every stream in the body; the null check covers parts that carry no stream.
        /// </summary>
        private static void DisposeFileStreams(GARLETOR.ApiClientSDK.GS.Models.FileUploadBody fileUploadBody)
        {
            foreach (var file in fileUploadBody.Files)
            {
                file.Stream?.Dispose();
            }
        }

        /// <summary>
        /// Opens each path read-only right away, so every file in a batch is open at once until
        /// DisposeFileStreams runs.
        /// </summary>
        private List<MultipartRequestReaderFile> GetFileStreams(List<FileData> projectFiles)
        {
            var files = new List<MultipartRequestReaderFile>();
            foreach (var file in projectFiles)
            {
                // The stream is taken out of the wrapper object and the wrapper is not kept; the
                // stream is closed later through DisposeFileStreams.
                files.Add(new MultipartRequestReaderFile()
                {
                    FileName = file.FileName,
                    Stream = _fileWrapper.Create(file.Path, FileMode.Open, FileAccess.Read).Content
                });
            }

            return files;
        }

        public void ChangeCurrentPhase(Guid projectId, PhaseOperationInfo[] phaseOperations)
        {
            // The platform phase operations are mapped to the SDK form before being sent.
            var restPhaseOperations = ProjectServerModelToGSModelConverter.GetProjectPhaseOperationFrom(phaseOperations);
            _projectServerRestClient.ChangeProjectPhase(projectId, restPhaseOperations);
        }

        public void CheckInLanguageFiles(Guid projectId, Guid[] languageFileIds, string comment)
        {
            // The ids and comment are wrapped in one CheckInBody, so all the listed files are
            // checked in by a single request.
            _projectServerRestClient.CheckInFiles(projectId, new CheckInBody() { LanguageFileIds = languageFileIds, Comment = comment });
        }

        public void CheckOutLanguageFiles(Guid projectId, Guid[] languageFileIds)
        {
            // All listed files are checked out by one request; the reply is not used.
            _projectServerRestClient.CheckOutFiles(projectId, languageFileIds);
        }

        public void ForceCheckIn(Guid projectId, Guid languageFileId)
        {
            // Checks in a single language file by id; nothing is converted.
            _projectServerRestClient.ForceCheckinLanguageFile(projectId, languageFileId);
        }

        public void DeleteProject(Guid projectId)
        {
            // The delete is a single request, and nothing is returned to confirm it.
            _projectServerRestClient.DeleteProject(projectId);
        }

        /// <summary>
        /// The package file is created, or truncated if it exists, before the server is asked, and
        /// it is closed when the core method returns.
        /// </summary>
        public SynchronizationPackageInfo DownloadProjectPackage(Guid projectId, string packageFilePath, EventHandler<DownloadProjectPackageEventArgs> progressEventHandler)
        {
            using (var stream = File.Create(packageFilePath))
            {
                // A null timestamp is passed, so the server is not limited to packages newer than
                // a given time.
                return DownloadSynchronizationPackageCore(projectId, stream, null, progressEventHandler);
            }
        }

        public SynchronizationPackageInfo DownloadSynchronizationPackage(Guid projectId, Stream packageStream, DateTime latestPackageTimeStamp, EventHandler<DownloadProjectPackageEventArgs> progressEventHandler)
        {
            // Unlike DownloadProjectPackage, the caller owns the stream and supplies the timestamp
            // of the package it already has.
            return DownloadSynchronizationPackageCore(projectId, packageStream, latestPackageTimeStamp, progressEventHandler);
        }

        /// <summary>
        /// Turns byte progress into a percentage on the 5 to 100 scale, since the first 5 percent
        /// is reported before the copy starts.
        /// </summary>
        private void HandleGetSyncPackageProgress(EventHandler<DownloadProjectPackageEventArgs> progressEventHandler, FileOperationEventArgs args)
        {
            if (progressEventHandler != null)
            {
                var eventArgs = new DownloadProjectPackageEventArgs()
                {
                    CurrentOperationDescription = StringResources.MsgPackageDownloading,
                    PercentComplete = (int)((double)args.BytesTransferred / args.TotalBytes * 95) + 5
                };

                progressEventHandler(this, eventArgs);

                // Setting args.Cancel asks the progress stream to stop copying; returning here
                // skips the completion notice.
                if (eventArgs.Cancel)
                {
                    args.Cancel = true;
                    return;
                }

                // A completion notice at 100 percent is raised after each progress notice, and it
                // can cancel the copy too.
                var downloadCompleteEventArgs = new DownloadProjectPackageEventArgs()
                {
                    CurrentOperationDescription = StringResources.MsgPackageDownloaded,
                    PercentComplete = 100
                };

                progressEventHandler(this, downloadCompleteEventArgs);

                if (downloadCompleteEventArgs.Cancel)
                {
                    args.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Downloads one version of a language file into a temporary file first, then moves it to
        /// filePath only if the caller did not cancel.
        /// </summary>
        public bool GetFileVersion(Guid projectId, string filePath, Guid languageFileId, int versionNumber, EventHandler<FileTransferEventArgs> progressEventHandler)
        {
            // An empty Guid is rejected with ArgumentNullException, the same exception this class
            // uses for null or empty arguments.
            if (projectId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(projectId));
            }

            if (languageFileId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(languageFileId));
            }

            // A random name in the temp folder keeps a cancelled or partial download away from
            // filePath.
            var tempFilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var downloadCancelled = false;
            // The whole version comes back as a byte array, so the file is held in memory before
            // anything is written.
            var fileData = _projectServerRestClient.FileVersionDownload(projectId.ToString(), languageFileId.ToString(), versionNumber);
            
            using (var fileStream = _fileWrapper.Create(tempFilePath))
            using (Stream downloadStream = new MemoryStream(fileData))
            {
                // The lambda feeds the current flag back into the handler, so once a callback
                // cancels, later callbacks cannot clear it.
                _progressFileStream.CopyStream(downloadStream, fileStream.Content,
                    (sender, args) => downloadCancelled = HandleGetFileVersionProgress(progressEventHandler, args, downloadCancelled));
            }

            // The temp file is closed by the end of the using block, so it can now be deleted or
            // moved.
            return OnGetFileVersionsDownloadFinish(downloadCancelled, tempFilePath, filePath);
        }

        public LanguageFileVersion[] GetLanguageFileVersions(Guid languageFileId, bool includePendingChenckinFiles = false)
        {
            // The Guid is sent as a string.
            var fileVersions = _projectServerRestClient.GetFileVersions(languageFileId.ToString());
            var fileVersionModels = GSModelToProjectServerModelConverter.GetModelLanguageFileVersions(fileVersions);

            // When versions still pending check-in are to be excluded, they are filtered out here.
            if (!includePendingChenckinFiles)
            {
                // The null check is here because Where on a null sequence throws; when pending
                // versions are included, the converter's result, null or not, is returned as is.
                if (fileVersionModels == null)
                {
                    return null;
                }

                return fileVersionModels.Where(fv => !fv.PendingCheckIn).ToArray();
            }

            return fileVersionModels;
        }

        public ProjectPhaseInfo[] GetProjectPhases(Guid projectId)
        {
            // The server's phase list is converted to the platform model before it is returned.
            var phases = _projectServerRestClient.GetProjectPhases(projectId);
            return GSModelToProjectServerModelConverter.GetModelFromFilePhases(phases);
        }

        public IList<ServerProject> GetPublishedProjects(string organizationPath, bool includeProjectsFromChildOrganizations,
            IList<ProjectStatus> projectStatus)
        {
            // Any server URI containing "2017" is refused before a request is made.
            if (_serverUri.AbsoluteUri.Contains("2017"))
            {
                throw new NotSupportedException();
            }

            // The organization path is URL-encoded because it is sent inside the request URL.
            var orgPath = WebUtility.UrlEncode(organizationPath);
            // Statuses are combined with bitwise OR into one flag value; a null or empty list
            // means All.
            var status = projectStatus == null || projectStatus.Count == 0 ? ProjectStatus.All : projectStatus.Aggregate((ProjectStatus) 0, (a, b) => a | b);

            var aggregatedProjetItems = new List<Project>();
            // Pages are requested 10000 projects at a time.
            var pageSize = 10000;
            var pageNumber = 1;
            var skipNumber = 0;

            // Both a page number and a skip count are sent; they move together, so page 2 pairs
            // with skip 10000.
            var projectItems = _projectServerRestClient.GetPagedPublishedProjects(pageNumber, skipNumber, pageSize, orgPath, includeProjectsFromChildOrganizations, (int)status);
            aggregatedProjetItems.AddRange(projectItems.Items);

            // Paging stops only when a page comes back empty, so a non-empty first page always
            // leads to at least one more request.
            while (projectItems.Items.Length != 0)
            {
                pageNumber++;
                skipNumber = skipNumber + pageSize;
                projectItems = _projectServerRestClient.GetPagedPublishedProjects(pageNumber, skipNumber, pageSize, orgPath, includeProjectsFromChildOrganizations, (int)status);
                aggregatedProjetItems.AddRange(projectItems.Items);
            }
            
            // All pages are converted together in one call at the end.
            return GSModelToProjectServerModelConverter.GetModelServerProjects(aggregatedProjetItems);
        }

        public Garletor.ProjectApi.Server.Model.AsyncServerOperation GetPublishProjectPackageStatus(Guid projectId)
        {
            var publishProjectPackageStatus = _projectServerRestClient.GetProjectPublishingStatus(projectId);
            // Used by InitiatePublishProjectPackage's polling loop to learn whether the server has
            // created the publishing job.
            return GSModelToProjectServerModelConverter.GetModelFromPublishOperationStatusInfo(publishProjectPackageStatus);
        }

        // breaking down the request so to workaround 404 when amount of projects is large
        public ServerProjectInfo[] GetServerProjectInformation(Guid[] projectIds)
        {
            // Ids are sent in groups of at most 50.
            var chunkSize = 50;
            var chunckCount = 0;
            var loopMaxCount = projectIds.Length;
            var publishingInformation = new List<ProjectPublishingInformation>();
            // For example, 120 ids give chunks of 50, 50 and 20 as loopMaxCount goes 120, 70, 20,
            // -30; an empty array makes no request and converts an empty result.
            while (loopMaxCount > 0)
            {
                var chunked = projectIds.Skip(chunckCount * chunkSize).Take(chunkSize).ToArray();
                publishingInformation.AddRange(_projectServerRestClient.GetProjectPublishingInformation(chunked));
                chunckCount++;
                loopMaxCount -= chunkSize;
            }
            // Results from all chunks are converted together, in the order the chunks were
            // requested.
            return GSModelToProjectServerModelConverter.GetServerProjectInformation(publishingInformation.ToArray());
        }

        public SynchronizationPackageInfo HasNewSynchronizationPackage(Guid projectId, DateTime latestPackageTimeStamp)
        {
            // Asks the server whether a package newer than the given timestamp exists; no package
            // content is downloaded here.
            var syncPackageDownLoadInfo = _projectServerRestClient.HasNewSynchronizationPackage(projectId,
                latestPackageTimeStamp);
            return GSModelToProjectServerModelConverter.GetSynchronizationPackageInfo(syncPackageDownLoadInfo);
        }

        public bool HasPermission(Guid resourceGroupId, string permission)
        {
            // Checked by the permission checker against this server's URI, not through the REST
            // client.
            return _serverPermissionChecker.HasPermission(_serverUri.AbsoluteUri, resourceGroupId, permission);
        }

        public bool HasPermission(Guid[] resourceGroupIds, string permission)
        {
            // True as soon as any group grants the permission; an empty array gives false.
            return resourceGroupIds.Any(resourceGroupId => _serverPermissionChecker.HasPermission(_serverUri.AbsoluteUri, resourceGroupId, permission));
        }

        public void InitiateCancelPublishProjectPackage(Guid projectId)
        {
            // Sends a cancel request to the server for the project's publishing job; this is also
            // the cleanup step used when a caller cancels a publish.
            _projectServerRestClient.InitiateCancelProjectPackagePublishing(projectId);
        }

        /// <summary>
        /// Starts the package upload in the background, then polls the publishing status until the
        /// server reports a job. Progress is reported at 5 percent, then 6, 7 and so on for each
        /// poll, then 95 and 100. Any cancel from the handler stops the upload, asks the server to
        /// cancel, and returns false.
        /// </summary>
        public bool InitiatePublishProjectPackage(Guid projectId, string packageFilePath, EventHandler<ProgressEventArgs> progressEventHandler)
        {
            var uploadCancelled = false;
            // Only the file name is sent to the server as the package name, not the local folder
            // path.
            var name = Path.GetFileName(packageFilePath);

            using (var fileStream = _fileWrapper.Create(packageFilePath, FileMode.Open, FileAccess.Read))
            {
                // The first notice, at 5 percent, is sent before the upload starts, but a cancel
                // here only takes effect at the first check inside the loop.
                uploadCancelled = HandleInitiatePublishProjectPackageProgress(progressEventHandler, StringResources.MsgPackageUploading, 5, uploadCancelled);

                var uploadJobCancellationToken = new CancellationTokenSource();
                // The upload is started without awaiting it; completion is detected only through
                // the publishing status polled below, and an exception from the task is rethrown
                // by the polling loop.
                var uploadTask = InitiatePublishProjectPackageAsync(projectId, name, fileStream.Content, uploadJobCancellationToken.Token);
                // Becomes true when the status is Completed, Processing or Failed; a Failed job
                // still ends the loop and the method goes on to return true.
                var jobCreated = false;
                var progress = 5;

                do
                {
                    // Getting the result of a faulted task rethrows its exception, so an upload
                    // failure ends the method instead of leaving the loop polling.
                    if (uploadTask.IsFaulted)
                    {
                        uploadTask.GetAwaiter().GetResult();
                    }

                    var status = GetPublishProjectPackageStatus(projectId);
                    // A null status leaves jobCreated as it was, so polling goes on.
                    if (status != null)
                    {
                        jobCreated = status.Status == AsyncServerOperationStatus.Completed ||
                                     status.Status == AsyncServerOperationStatus.Processing ||
                                     status.Status == AsyncServerOperationStatus.Failed;
                    }

                    // The percentage grows by one for each poll, with no upper limit.
                    uploadCancelled = HandleInitiatePublishProjectPackageProgress(progressEventHandler, StringResources.MsgPackageUploading, progress++, uploadCancelled);
                    if (uploadCancelled)
                    {
                        // The token stops the client-side upload; the server is then asked to
                        // cancel its side as well.
                        uploadJobCancellationToken.Cancel();
                        InitiateCancelPublishProjectPackage(projectId);
                        return false;
                    }
                }
                while (!jobCreated);

                // Reported once the server has a job, even if that job's status is Failed.
                uploadCancelled = HandleInitiatePublishProjectPackageProgress(progressEventHandler, StringResources.MsgPackageUploaded, 95, uploadCancelled);
                if (uploadCancelled)
                {
                    uploadJobCancellationToken.Dispose();
                    InitiateCancelPublishProjectPackage(projectId);
                    return false;
                }

                // The last notice; a cancel here still goes to the server even though the upload
                // has already finished.
                uploadCancelled = HandleInitiatePublishProjectPackageProgress(progressEventHandler, StringResources.MsgPackagePublishingQueued, 100, uploadCancelled);
                if (uploadCancelled)
                {
                    uploadJobCancellationToken.Dispose();
                    InitiateCancelPublishProjectPackage(projectId);
                    return false;
                }

                uploadJobCancellationToken.Dispose();
                return true;
            }
        }

        private async Task InitiatePublishProjectPackageAsync(Guid projectId, string name, Stream stream, CancellationToken cancellationToken)
        {
            // Only wraps the client call so the returned task can be checked for faults by the
            // polling loop.
            await _projectServerRestClient.InitiatePublishProjectPackageAsync(projectId, name, stream, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the flag it was given unless the handler cancels, so a cancel from an earlier
        /// call carries through; with no handler it returns the input unchanged.
        /// </summary>
        private bool HandleInitiatePublishProjectPackageProgress(EventHandler<ProgressEventArgs> progressEventHandler, string message, int percentComplete, bool uploadCancelled)
        {
            if (progressEventHandler != null)
            {
                var eventArgs = new ProgressEventArgs()
                {
                    CurrentOperationDescription = message,
                    PercentComplete = percentComplete
                };

                progressEventHandler(this, eventArgs);

                if (eventArgs.Cancel)
                {
                    uploadCancelled = true;
                }
            }

            return uploadCancelled;
        }

        public bool IsValidProjectName(Guid[] resourceGroupIds, string name)
        {
            // Only the first resource group is checked; an empty array makes First throw
            // InvalidOperationException.
            return _projectServerRestClient.IsValidProjectName(resourceGroupIds.First(), name);
        }

        public Guid GetResourceGroupId(string organizationPath)
        {
            // Null and empty paths are both rejected with ArgumentNullException.
            if (string.IsNullOrEmpty(organizationPath))
            {
                throw new ArgumentNullException(nameof(organizationPath));
            }
            // A user-manager client is made for this call alone and disposed when the call
            // returns.
            using (var userManagerClient = _userManagerClientFactory.Create(_serverUri.AbsoluteUri))
            {
                return userManagerClient.GetResourceGroupId(organizationPath);
            }
        }

        public string GetResourceGroupPath(Guid organizationId)
        {
            using (var userManagerClient = _userManagerClientFactory.Create(_serverUri.AbsoluteUri))
            {
                // Takes only the Path from the returned group.
                return userManagerClient.GetResourceGroup(organizationId).Path;
            }
        }

        public void SetFileAssignments(Guid projectId, AssignmentInfo assignments)
        {
            // The platform assignment model is converted to the SDK model before sending.
            var restAssignments = ProjectServerModelToGSModelConverter.GetGSAssignmentInfo(assignments);
            _projectServerRestClient.SetFileAssignments(projectId, restAssignments);
        }

        public void UndoExternalCheckOutFiles(Guid projectId, Guid[] languageFileIds)
        {
            // Several files are released in one request.
            _projectServerRestClient.UndoExternalCheckoutFiles(projectId, languageFileIds);
        }

        public void UndoOnlineCheckOutFiles(Guid projectId, Guid languageFileId)
        {
            // Only one file at a time is handled here, unlike the external check-out undo above.
            _projectServerRestClient.UndoOnlineCheckoutFile(projectId, languageFileId);
        }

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

            // An empty package is treated like a missing one, and both raise FileNotFoundException
            // carrying the full path.
            var projectPackageInfo = _fileWrapper.FileInfo(packageFilePath);
            if (!projectPackageInfo.Exists || projectPackageInfo.Length == 0L)
            {
                throw new FileNotFoundException(string.Format(CultureInfo.CurrentCulture,
                    StringResources.ErrorPackageFileNotFound, projectPackageInfo.FullName), projectPackageInfo.FullName);
            }

            using (var packageStream = _fileWrapper.OpenRead(packageFilePath))
            {
                // The package is streamed to the server and closed when the call returns.
                _projectServerRestClient.UpdateProjectSettings(projectId, packageStream);
            }
        }

        public void UpdateProjectStatus(Guid projectId, ProjectStatus status)
        {
            // The status is sent as the enum member's name in lower case, so a member named Open
            // would be sent as "open".
            _projectServerRestClient.UpdateProjectStatus(projectId, status.ToString().ToLower());
        }

        #endregion

        #region private methods

        /// <summary>
        /// Finishes GetFileVersion: after a cancel it removes the temporary file and returns false;
        /// otherwise it moves the temp file to the target and returns true.
        /// </summary>
        private bool OnGetFileVersionsDownloadFinish(bool downloadCancelled, string tempFilePath, string filePath)
        {
            if (downloadCancelled)
            {
                if (_fileWrapper.Exists(tempFilePath))
                {
                    _fileWrapper.Delete(tempFilePath);
                }

                return false;
            }

            // An existing target is deleted first because Move fails when the destination exists.
            if (_fileWrapper.Exists(filePath))
            {
                _fileWrapper.Delete(filePath);
            }
            else if (!_directoryWrapper.Exists(Path.GetDirectoryName(filePath)))
            {
                _directoryWrapper.CreateDirectory(Path.GetDirectoryName(filePath));
            }

            _fileWrapper.Move(tempFilePath, filePath);

            return true;
        }

        /// <summary>
        /// The download is a single file, so the same counts fill both the overall and the per-file
        /// progress fields.
        /// </summary>
        private bool HandleGetFileVersionProgress(EventHandler<FileTransferEventArgs> progressEventHandler, FileOperationEventArgs args, bool downloadCancelled)
        {
            if (progressEventHandler != null)
            {
                var eventArgs = new FileTransferEventArgs()
                {
                    BytesTransferred = args.BytesTransferred,
                    TotalBytes = args.TotalBytes,
                    FileBytesTransferred = args.BytesTransferred,
                    FileTotalBytes = args.TotalBytes
                };

                progressEventHandler(this, eventArgs);

                // Setting args.Cancel stops the copy; the returned flag lets GetFileVersion
                // discard the temporary file afterwards.
                if (eventArgs.Cancel)
                {
                    downloadCancelled = true;
                    args.Cancel = true;
                }
            }

            return downloadCancelled;
        }

        /// <summary>
        /// Shared by both package downloads: asks the server for the package, reports 5 percent,
        /// then decodes the Base64 package and copies it to the caller's stream with progress.
        /// </summary>
        private SynchronizationPackageInfo DownloadSynchronizationPackageCore(Guid projectId, Stream packageStream, DateTime? latestPackageTimeStamp, EventHandler<DownloadProjectPackageEventArgs> progressEventHandler)
        {
            if (projectId == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(projectId));
            }

            if (packageStream == null)
            {
                throw new ArgumentNullException(nameof(packageStream));
            }

            var syncPackageDownloadInfo = _projectServerRestClient.DownloadSynchronizationPackage(projectId, latestPackageTimeStamp);
            // A null reply from the server is returned as null, and nothing is written to the
            // stream.
            if (syncPackageDownloadInfo == null)
            {
                return null;
            }

            // The result is built before the progress notice, but it is returned only if the copy
            // is not cancelled at 5 percent.
            var syncPackageInfo = new SynchronizationPackageInfo()
            {
                Validity = GSModelToProjectServerModelConverter.GetModelServerProjectValidity(syncPackageDownloadInfo.Validity),
                NewPackageTimeStamp = syncPackageDownloadInfo.PackageManifestTimeStamp
            };

            if (progressEventHandler != null)
            {
                // Notify progress - 5 % - Registered package is downloaded.
                var eventArgs = new DownloadProjectPackageEventArgs()
                {
                    CurrentOperationDescription = StringResources.MsgRegisteredPackageDownload,
                    PercentComplete = 5
                };

                progressEventHandler(this, eventArgs);

                if (eventArgs.Cancel)
                {
                    // Cancelling at 5 percent returns null before any package bytes are written.
                    return null;
                }
            }

            // The package comes as one Base64 string, so it is fully decoded in memory before
            // copying; invalid Base64 throws FormatException here.
            using (var serverPackage = new MemoryStream(Convert.FromBase64String(syncPackageDownloadInfo.SynchronizationPackage)))
            {
                _progressFileStream.CopyStream(serverPackage, packageStream, (sender, args) => HandleGetSyncPackageProgress(progressEventHandler, args));
            }

            // The same info is returned even when a later progress callback cancelled the copy, so
            // the stream may then hold only part of the package.
            return syncPackageInfo;
        }

        #endregion
    }
}
