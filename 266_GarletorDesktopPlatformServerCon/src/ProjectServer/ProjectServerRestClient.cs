/*
 * Wraps the project server's REST API behind a mostly synchronous interface. The constructor
 * creates one authentication handler for the address and hooks its CredentialsUpdated event so new
 * credentials are written back to the identity cache. It then checks the server version through an
 * unauthenticated client, and only after that creates four authenticated typed clients that share
 * one authorization handler. Most members block on an SDK task with GetAwaiter().GetResult(), so
 * the caller's thread waits and exceptions arrive unwrapped rather than as AggregateException.
 * LogoutAsync, GetProjectTemplatesAsync and InitiatePublishProjectPackageAsync stay asynchronous.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using GARLETOR.ApiClientSDK.GS;
using GARLETOR.ApiClientSDK.GS.Models;
using GARLETOR.ApiClientSDK.GS.Models.CustomAttributes;
using GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates;
using GARLETOR.ApiClientSDK.GS.Rest;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Rest;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using ProjectCustomField = GARLETOR.ApiClientSDK.GS.Models.CustomAttributes.ProjectCustomField;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.ProjectServer
{
    [ExcludeFromCodeCoverage]
    internal class ProjectServerRestClient : IProjectServerRestClient
    {
        private readonly IProjectServerV2Client _clientV2;
        private readonly IProjectServerV4Client _clientV4;
        private readonly IUserManagementV2Client _userClientV2;
        private readonly IPropertiesServiceClient _propertiesServiceClient;
        private readonly ITelemetryService _telemetryService;
        private readonly ILogger<ProjectServerRestClient> _logger;

        public ProjectServerRestClient(string baseAddress, UserCredentials credentials, IClientCreator clientCreator,
            IAuthenticationHandlerFactory loginHandlerFactory, IIdentityInfoCache identityInfoCache, ITelemetryService telemetryService, ILogger<ProjectServerRestClient> logger)
        {
            _telemetryService = telemetryService;
            _logger = logger;
            IStudioRestAuthenticationHandler loginHandler =
                loginHandlerFactory.CreateHandler(credentials, baseAddress);

            // Keeps the persistence choice the cache already holds for that URI, so new tokens are
            // persisted only where credentials were persisted before.
            loginHandler.CredentialsUpdated += (sender, e) =>
            {
                var persist = identityInfoCache.AreUserCredentialsPersisted(new Uri(e.Uri));
                identityInfoCache.SetCredentials(e.Uri, e.Credentials, persist);
            };

            // check security and version before forging up...
            CheckIsSuported(baseAddress, clientCreator);

            // Reached only after the version check passes, so an unsupported server throws from
            // the constructor before any authenticated client exists.
            var gsHandler = new GSDefaultAuthorizationHandler(loginHandler);

            // All four clients share gsHandler and therefore one login handler, so a login or
            // refresh triggered by one client also serves the others.
            _clientV2 = clientCreator.GetAuthenticatedClient<IProjectServerV2Client, ProjectServerV2Client>
            (baseAddress, gsHandler, HandleErrorsForResponseOption);

            _clientV4 = clientCreator.GetAuthenticatedClient<IProjectServerV4Client, ProjectServerV4Client>
            (baseAddress, gsHandler, HandleErrorsForResponseOption);

            _userClientV2 = clientCreator.GetAuthenticatedClient<IUserManagementV2Client, UserManagementV2Client>
            (baseAddress, gsHandler, HandleErrorsForResponseOption);

            _propertiesServiceClient =
                clientCreator.GetAuthenticatedClient<IPropertiesServiceClient, PropertiesServiceClient>(baseAddress,
                    gsHandler, HandleErrorsForResponseOption);
        }

        private void CheckIsSuported(string baseAddress, IClientCreator clientCreator)
        {
            var clientAu =
                clientCreator.GetOpenClient<IAuthClient, AuthClient>(baseAddress);

            // Uses an open client, so this check needs no login; the result goes to telemetry
            // before it is judged.
            var health = clientAu.GetApplicationServerVersionsV2();
            TrackVersion(health);

            // When no version info comes back, the server's message is logged as an error next to
            // the warning.
            if (health.VersionInfo is null)
            {
                _logger.LogWarning(string.Format(StringResources.GSVersionNotSupported, baseAddress));
                _logger.LogError(health.Message);
                throw new NotSupportedException(string.Format(StringResources.GSVersionNotSupported, baseAddress));
            }

            var version = new Version(health.VersionInfo.ProductVersion);
            var minVersion = new Version("15.1.10.0");
            if (version < minVersion)
            {
                _logger.LogWarning(string.Format(StringResources.GSVersionNotSupported, baseAddress));
                throw new NotSupportedException(string.Format(StringResources.GSVersionNotSupported, baseAddress));
            }
        }

        /// <summary>
        /// Sends one event per version check, recording the product version or, when the server
        /// returned none, its message in the same property; nothing is sent without a telemetry
        /// service.
        /// </summary>
        private void TrackVersion(ServiceHealth health)
        {
            if (_telemetryService != null)
            {
                var trackingEvent = new TrackingEvent("GroupShare Server version");
                if (health.VersionInfo != null)
                {
                    trackingEvent.Properties.Add("Server Version", health.VersionInfo.ProductVersion);
                }
                else
                {
                    trackingEvent.Properties.Add("Server Version", health.Message);
                }
                _telemetryService.TrackEvent(trackingEvent);
            }
        }

        /// <inheritdoc />
        public async Task LogoutAsync()
        {
            // Logging out consists only of this release call on the user management client; the
            // handler's local credentials are left as they are.
            await _userClientV2.ReleaseCalAsync();
        }

        /// <inheritdoc />
        public DefinitionsList GetCustomFields(bool isHidden, bool isReadOnly, bool showAll, string resourceTypes)
        {
            // The four flags and the resource-type string are forwarded unchanged to the
            // properties service.
            return _propertiesServiceClient.GetCustomFields(isHidden, isReadOnly, showAll, resourceTypes).GetAwaiter()
                .GetResult();
        }

        /// <inheritdoc />
        public List<ProjectCustomField> GetProjectCustomFields(Guid projectId, bool isHidden)
        {
            // Reads the project's custom fields from the properties client rather than from a
            // project client.
            return _propertiesServiceClient.GetProjectCustomFileds(projectId, isHidden).GetAwaiter()
                .GetResult();
        }

        /// <inheritdoc />
        public Guid UpdateProjectTemplate(string templateId, TemplateBody body)
        {
            // Sends the template body through the V4 client and returns the Guid the server
            // replies with.
            return _clientV4.UpdateTemplate(templateId, body).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public void UploadProjectTemplate(string templateId, Stream fileStream, string templateName)
        {
            // Uploads a template file stream by id and name through the V2 client.
            _clientV2.UpdateProjectTemplate(templateId, fileStream, templateName).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public Task<ProjectTemplateInfo[]> GetProjectTemplatesAsync()
        {
            // Returns the V4 task directly, without blocking.
            return _clientV4.GetProjectTemplatesAsync();
        }

        /// <inheritdoc />
        public ProjectTemplateDetails GetProjectTemplate(string guid)
        {
            return _clientV4.GetProjectTemplateAsync(guid).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Passes the XML text unchanged to the V4 client and blocks until the template details
        /// come back.
        /// </summary>
        public ProjectTemplateDetails QueryTemplateDetails(string xml)
        {
            return _clientV4.QueryTemplateDetails(xml).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public void DeleteTemplate(string guid)
        {
            _clientV4.DeleteTemplate(guid).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public Guid CreateProjectTemplate(TemplateBody template)
        {
            // Returns the Guid the server assigns to the new template.
            return _clientV4.CreateProjectTemplate(template).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public byte[] ProjectTemplateDownload(Guid templateId)
        {
            // The whole template arrives in memory as one byte array.
            return _clientV4.ProjectTemplateDownloadAsync(templateId).GetAwaiter().GetResult();
        }
        

        /// <inheritdoc />
        public Project GetProject(Guid projectId)
        {
            // Reads the project through the V2 client; the V4 client is used here only for
            // templates and file uploads.
            var project
                = _clientV2.GetProjectAsync(projectId).GetAwaiter().GetResult();

            return project;
        }

        /// <inheritdoc />
        public List<string> UserHasPermission(
            Guid projectId,
            string permission)
        {
            // The project id travels in its string form; the list of strings is returned exactly
            // as the server sent it.
            var result = _userClientV2.HasPermissionAsync(projectId.ToString(), permission).GetAwaiter().GetResult();
            return result;
        }

        /// <inheritdoc />
        public void UploadNewFiles(Guid projectId, FileUploadBody body, CancellationToken cancellationToken)
        {
            // The cancellation token is passed to the SDK call, but this method still blocks until
            // the upload ends or is cancelled.
            _clientV4.UploadNewFile(projectId, body, cancellationToken).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public void UploadNewFileVersion(
            Guid projectId,
            FileUploadBody body, CancellationToken cancellationToken)
        {
            _clientV4.UploadNewFileVersion(projectId, body, cancellationToken).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Stays asynchronous and forwards the caller's stream and cancellation token unchanged.
        /// </summary>
        public async Task InitiatePublishProjectPackageAsync(Guid projectId, string name, Stream stream, CancellationToken cancellationToken)
        {
            await _clientV2.PublishProjectPackageAsync(projectId, name, stream,cancellationToken );
        }

        /// <inheritdoc />
        public FileVersion[] GetFileVersions(string languageFileId)
        {
            return _clientV2.GetFileVersionsAsync(languageFileId).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public byte[] FileVersionDownload(string projectId, string languageFileId, int version)
        {
            // Downloads one numbered version of a language file fully into memory.
            return _clientV2.FileVersionDownloadAsync(projectId, languageFileId, version).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public void CheckOutFiles(Guid projectId, Guid[] languageFileIds)
        {
            // Checks out all given language files of the project in a single call.
            _clientV2.CheckOutFilesAsync(projectId, languageFileIds).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public void CheckInFiles(Guid projectId, CheckInBody checkInBody)
        {
            _clientV2.CheckInFilesAsync(projectId, checkInBody).GetAwaiter().GetResult();
        }
        
        /// <inheritdoc />
        public void ForceCheckinLanguageFile(Guid projectId, Guid languageFileId)
        {
            // Checks in a single language file through the V2 force check-in call.
            _clientV2.ForceCheckInFileAsync(projectId, languageFileId).GetAwaiter().GetResult();
        }


        public void InitiateCancelProjectPackagePublishing(Guid projectId)
        {
            // Only asks the server to start cancelling; it returns once that request completes.
            _clientV2.InitiateCancelProjectPackagePublishingAsync(projectId).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public void SetFileAssignments(Guid projectId, AssignmentInfo assignmentInfo)
        {
            _clientV2.SetFileAssignmentsAsync(projectId,assignmentInfo).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public void DeleteProject(Guid projectId)
        {
            _clientV2.DeleteProjectAsync(projectId).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Option callback passed to every authenticated client; it turns on the SDK's
        /// HandleErrorsForResponse setting for that client.
        /// </summary>
        private void HandleErrorsForResponseOption<T>(
            GsApiClientFactoryOptions<T> options)
        {
            options.HandleErrorsForResponse = true;
        }

        public SynchronizationPackageDownloadInfo DownloadSynchronizationPackage(Guid projectId,
            DateTime? latestPackageTimeStamp)
        {
            // The timestamp may be null and is forwarded unchanged to the V2 download request.
            return _clientV2.InitiateSynchronizationDataDownloadAsync(projectId, latestPackageTimeStamp).GetAwaiter().GetResult();
        }

        public void ChangeProjectPhase(Guid projectId, ProjectPhaseOperation phaseOperationInfo)
        {
            _clientV2.ChangeProjectPhaseAsync(projectId, phaseOperationInfo).GetAwaiter().GetResult();
        }

        public void UndoExternalCheckoutFiles(Guid projectId, Guid[] languageFileIds)
        {
            _clientV2.UndoExternalCheckOutFilesAsync(projectId, languageFileIds).GetAwaiter().GetResult();
        }

        public void UndoOnlineCheckoutFile(Guid projectId, Guid languageFileId)
        {
            _clientV2.UndoOnlineCheckOutFileAsync(projectId, languageFileId).GetAwaiter().GetResult();
        }

        /// <inheritdoc />
        public PublishedProjects GetPagedPublishedProjects(int page, int start, int limit, string organizationPath, bool includeChildren, int status)
        {
            // Paging and filter values are forwarded unchanged to the V2 client.
            return _clientV2.GetPagedPublishedProjectsAsync(page, start, limit, organizationPath, includeChildren, status).GetAwaiter().GetResult();
        }

        public void UpdateProjectSettings(Guid projectId, Stream packageStream)
        {
            // Uploads the given stream through the V2 sync-package update call.
            _clientV2.UpdateSyncPackageAsync(projectId, packageStream).GetAwaiter().GetResult();
        }

        public List<FilePhase> GetProjectPhases(Guid projectId)
        {
            return _clientV2.GetProjectPhases(projectId).GetAwaiter().GetResult();
        }

        public PublishOperationStatusInfo GetProjectPublishingStatus(Guid projectId)
        {
            return _clientV2.GetProjectPublishingStatus(projectId).GetAwaiter().GetResult();
        }

        public void UpdateProjectStatus(Guid projectId, string status)
        {
            _clientV2.UpdateProjectStatus(projectId, status).GetAwaiter().GetResult();
        }

        public SynchronizationPackageDownloadInfo HasNewSynchronizationPackage(Guid projectId, DateTime? latestPackageTimeStamp)
        {
            // Uses the same timestamp argument as DownloadSynchronizationPackage but calls the V2
            // check for a newer package.
            return _clientV2.HasNewSynchronizationPackageAsync(projectId, latestPackageTimeStamp).GetAwaiter().GetResult();
        }

        public ProjectPublishingInformation[] GetProjectPublishingInformation(Guid[] projectIds)
        {
            // Asks for publishing information on several projects in one request.
            return _clientV2.GetProjectPublishingInformationAsync(projectIds).GetAwaiter().GetResult();
        }

        public bool IsValidProjectName(Guid guid, string name)
        {
            // The result is only the server's answer on whether the name is unique for the given
            // project id.
            return _clientV2.IsProjectNameUniqueAsync(guid, name).GetAwaiter().GetResult();
        }
    }
}
