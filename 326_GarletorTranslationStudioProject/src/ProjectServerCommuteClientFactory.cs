using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.ServerConnectionPlugin;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.Desktop.Platform.ServerConnectionPlugin.IO;
using Garletor.Desktop.Platform.ServerConnectionPlugin.ProjectServer;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.Threading;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Interfaces;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.ProjectServerPlugin.Operations;
using Garletor.TranslationStudio.ProjectServerPlugin.Specification;
using Garletor.TranslationStudio.ProjectServerPlugin.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using ProjectOperation = Garletor.ProjectApi.IProjectOperation;
using IProjectPathUtil = Garletor.ProjectApi.IProjectPathUtil;

namespace Garletor.TranslationStudio.ProjectServerPlugin
{
    /// <summary>
    /// Hands out one commute client per server address and user name, caches it for the factory's
    /// lifetime, and builds the list of server project operations.
    /// </summary>
    public sealed class ProjectServerCommuteClientFactory : IProjectServerCommuteClientFactory
    {

        private const string ProjectServerUriSchemaPrefix = "ps.";
        /// <summary>
        /// The lock is static, so client creation is serialized across every instance of this
        /// factory, while each instance keeps its own cache.
        /// </summary>
        private static readonly object LockObject = new object();
        private readonly IProjectServerClientFactory _projectServerClientFactory;
        private readonly IProgressFileStream _progressFileStream;
        private readonly IFile _fileWrapper;
        private readonly IDirectory _directoryWrapper;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IIdentityInfoCache _identityInfoCache;
        private readonly IApiExceptionHandler _apiExceptionHandler;
        private readonly INotificationShower _notificationShower;
        private readonly IServerPermissionChecker _serverPermissionChecker;
        private readonly IProjectRepositorySerializer _projectRepositorySerializer;
        private readonly IUserManagerClientFactory _userManagerClientFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly IJoinableTaskFactory _joinableTaskFactory;

        /// <summary>
        /// Entries are only ever added, never removed, so a cached client lives as long as this
        /// factory.
        /// </summary>
        private readonly Dictionary<ServerUserStruct, ICommuteClient> _comuteClientCache =
            new Dictionary<ServerUserStruct, ICommuteClient>();

        public ProjectServerCommuteClientFactory(
            IProjectServerClientFactory projectServerClientFactory,
            IProgressFileStream progressFileStream,
            IFile fileWrapper,
            IDirectory directoryWrapper,
            ILoggerFactory loggerFactory,
            IIdentityInfoCache identityInfoCache,
            IApiExceptionHandler apiExceptionHandler,
            INotificationShower notificationShower,
            IServerPermissionChecker serverPermissionChecker,
            IProjectRepositorySerializer projectRepositorySerializer,
            IUserManagerClientFactory userManagerClientFactory,
            IEventAggregator eventAggregator,
            IJoinableTaskFactory joinableTaskFactory)
        {
            _projectServerClientFactory = projectServerClientFactory;
            _progressFileStream = progressFileStream;
            _fileWrapper = fileWrapper;
            _directoryWrapper = directoryWrapper;
            _loggerFactory = loggerFactory;
            _identityInfoCache = identityInfoCache;
            _apiExceptionHandler = apiExceptionHandler;
            _notificationShower = notificationShower;
            _serverPermissionChecker = serverPermissionChecker;
            _projectRepositorySerializer = projectRepositorySerializer;
            _userManagerClientFactory = userManagerClientFactory;
            _eventAggregator = eventAggregator;
            _joinableTaskFactory = joinableTaskFactory;
        }

        public ICommuteClient CreateCommuteClient(Uri serverUri)
        {
            // A null address throws ArgumentNullException here, before any lookup, because
            // SupportsServerUri throws rather than returning false.
            if (!SupportsServerUri(serverUri))
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, StringResources.ErrorUriNotSupported, serverUri.AbsoluteUri));
            }

            ICommuteClient commuteClient;

            lock (LockObject)
            {
                // ps.http://server:port/server is converted in
                // http://server:port/server before calling CommuteClientWithRest
                Uri unqualifedServerUri = GetUnqualifiedServerUri(serverUri);
                // Credentials are looked up by the plain address, since that is how the identity
                // cache knows the server.
                var userCredentials = _identityInfoCache.GetUserCredentials(unqualifedServerUri);
                // The key keeps the prefixed address but adds the user name, so signing in as
                // another user on the same server creates a new client instead of reusing the
                // previous user's one.
                var clientKey = new ServerUserStruct(serverUri, userCredentials.GetUserName());

                // The check and the add happen under the same lock, so two callers asking for the
                // same key at once share one client and Add never sees a duplicate.
                if (!_comuteClientCache.TryGetValue(clientKey, out commuteClient))
                {
                    // The client is given the plain address, so it only sees the normal http or
                    // https form.
                    commuteClient = new ProjectServerCommuteClientWithRest(
                        unqualifedServerUri,
                        _projectServerClientFactory, _progressFileStream,
                        _fileWrapper, _directoryWrapper,
                        _serverPermissionChecker,
                        _userManagerClientFactory,
                        _eventAggregator,
                        _joinableTaskFactory);
                    _comuteClientCache.Add(clientKey, commuteClient);
                }
            }

            return commuteClient;
        }

        /// <summary>
        /// The REST client is the only one, so it is the one a caller forcing it gets too.
        /// </summary>
        ICommuteClient ICommuteClientFactory.CreateCommuteClient(Uri serverUri, bool forceRestClient)
        {
            return CreateCommuteClient(serverUri);
        }

        /// <summary>
        /// A supported address has a scheme beginning with "ps.", in any case, for example
        /// "ps.http" or "PS.https".
        /// </summary>
        public bool SupportsServerUri(Uri serverUri)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(@"serverUri");
            }

            // The scheme read here already contains the whole prefix, because "ps.http" is parsed
            // as one scheme.
            return serverUri.Scheme.StartsWith(ProjectServerUriSchemaPrefix, StringComparison.InvariantCultureIgnoreCase);
        }

        public Uri GetUnqualifiedServerUri(Uri serverUri)
        {
            if (serverUri == null)
            {
                throw new ArgumentNullException(@"serverUri");
            }

            // Anything without the prefix is rejected, so the fixed-length cut below always
            // removes exactly the prefix.
            if (!SupportsServerUri(serverUri))
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.InvariantCulture, StringResources.ErrorUriNotSupported, serverUri.AbsoluteUri));
            }

            return new Uri(serverUri.AbsoluteUri.Substring(ProjectServerUriSchemaPrefix.Length));
        }

        /// <summary>
        /// Builds a new list on each call; the operations in one list share the same specification
        /// instances.
        /// </summary>
        public List<ProjectOperation> GetServerProjectOperations(IProjectPathUtil projectPathUtil)
        {
            // Most operations use this specification; publishing and package publishing each get
            // their own.
            var serverSpecification = new ServerProjectSpecification();
            var publishableProjectSpecification = new PublishableProjectSpecification();
            var initiatePublishProjectOpertionSpecification = new InitiatePublishProjectOpertionSpecification();

            // Operations that are given this factory use it to obtain their cached commute clients
            // when they run.
            var result = new List<ProjectOperation>
            {
                new CheckOutFilesOperation(serverSpecification,this,_apiExceptionHandler),
                new CancelCheckOutLanguageFilesOperation(serverSpecification,this),
                new DownloadAndCheckoutFilesOperation(serverSpecification),
                new PreparePublishProjectOperation(publishableProjectSpecification, projectPathUtil,
                    this, _identityInfoCache, _userManagerClientFactory),
                new UpdateServerProjectStatusOperation(serverSpecification, this),
                new ServerUserHasPermissionOperation(serverSpecification,this),
                new ServerProjectExistsOperation(serverSpecification, this),
                new CheckInFilesOperation(serverSpecification, this),
                // OTHER_VERSIONS (the csproj's and README's notes): the rollback of an auto-uploaded version, which only
                // the WCF-era clients can ask of the server, and the rename check, which nothing asks for.
#if OTHER_VERSIONS
                new RollBackAutoUploadedVersionOperation(serverSpecification, this),
#endif
                new UploadAndCheckinFilesOperation(serverSpecification),
                new ChangeCurrentPhaseOperation(serverSpecification,this,_apiExceptionHandler),
                new SetFileAssignmentsOperation(serverSpecification,this,_apiExceptionHandler),
                new IsValidProjectNameOperation(serverSpecification,this, _userManagerClientFactory),
#if OTHER_VERSIONS
                new CanRenameToOperation(serverSpecification,this),
#endif
                new GetAllUsersOperation(serverSpecification,_userManagerClientFactory),
                new UploadFilesOperation(serverSpecification,this),
                new SynchronizeServerProjectDataOperation(serverSpecification,_identityInfoCache,_loggerFactory,_projectRepositorySerializer, this),
                new UpdateServerProjectSettingsOperation(serverSpecification,this),
                new DeleteFromServerOperation(serverSpecification, this),
                new GetLangugeFileVersionsOperation(serverSpecification,this,_loggerFactory),
                new CheckOutOperation(serverSpecification,_directoryWrapper),
                new AutomaticCheckInOperation(serverSpecification, _loggerFactory, _notificationShower),
                new DownloadSpecificServerFileVersionOperation(serverSpecification, this),
                new IsGroupshareTranslateAndAnalyzeTaskSettingsSupportedOperation(serverSpecification),
                new GetProjectPhasesOperation(serverSpecification,this),
                new InitiatePublishProjectPackageOperation(initiatePublishProjectOpertionSpecification, this),
                new ForceCheckInOperation(serverSpecification, this),
                new UndoCheckOutFileOperation(serverSpecification, this)
            };
            return result;
        }
    }
}
