using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi.Implementation.Interfaces;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The entry point of the project API: the projects providers registered on this machine,
    /// each opened once.
    /// </summary>
    public class Application : IApplication
    {
        private readonly IApplicationRepository _repository;
        private readonly Dictionary<string, ProjectsProvider> _providers = new Dictionary<string, ProjectsProvider>(StringComparer.OrdinalIgnoreCase);
        private readonly LocalCredentialProvider _credentialProvider = new LocalCredentialProvider();
        private readonly LocalConnectionOptions _connectionOptions = new LocalConnectionOptions();

        internal Application(IApplicationRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// The handler of server and translation provider events the program gave when it opened its providers; null
        /// until it gives one.
        /// </summary>
        public IServerEvents ServerEvents { get; private set; }

        public ProjectsProviderInfo[] AllProjectsProviders
        {
            get { return _repository.GetAllProviders().ToArray(); }
        }

        public IProjectsProvider GetProjectsProvider(ProjectsProviderInfo projectsProviderInfo)
        {
            return GetProjectsProvider(projectsProviderInfo, null);
        }

        /// <summary>
        /// Opens the provider of the info's data folder, registering it when it is new. The info's
        /// user, when it names one, becomes the provider's current user.
        /// </summary>
        public IProjectsProvider GetProjectsProvider(ProjectsProviderInfo projectsProviderInfo, IServerEvents serverEvents)
        {
            Util.CheckArgumentNotNull("projectsProviderInfo", projectsProviderInfo);
            ServerEvents = serverEvents ?? ServerEvents;
            ProjectsProvider provider;
            if (!_providers.TryGetValue(projectsProviderInfo.LocalDataFolder, out provider))
            {
                provider = new ProjectsProvider(this, projectsProviderInfo.LocalDataFolder, serverEvents);
                _providers[projectsProviderInfo.LocalDataFolder] = provider;
                if (!_repository.Exists(projectsProviderInfo.LocalDataFolder))
                {
                    _repository.AddProjectsProvider(projectsProviderInfo);
                    _repository.Save();
                }
            }
            if (!string.IsNullOrEmpty(projectsProviderInfo.UserId))
            {
                provider.UserProvider.CurrentUser = provider.UserProvider.GetUserById(projectsProviderInfo.UserId)
                    ?? provider.UserProvider.CreateOrUpdateUser(new User(projectsProviderInfo.UserId) { FullName = projectsProviderInfo.UserId });
            }
            return provider;
        }

        public ILocalProjectServer GetLocalProjectServer(string localDataFolder, string userId)
        {
            return (ILocalProjectServer)GetProjectsProvider(new ProjectsProviderInfo { LocalDataFolder = localDataFolder, UserId = userId });
        }

        public void RemoveLocalProjectServer(ILocalProjectServer localProjectServer)
        {
            _providers.Remove(localProjectServer.LocalDataFolder);
            _repository.RemoveProjectsProvider(localProjectServer.LocalDataFolder);
            _repository.Save();
        }

        public ICredentialProvider CredentialProvider
        {
            get { return _credentialProvider; }
        }

        public IConnectionOptions ConnectionOptions
        {
            get { return _connectionOptions; }
        }

        /// <summary>
        /// The application of the current project API knows no translation memory servers of the
        /// older project API.
        /// </summary>
        public ITranslationMemoryServer[] TranslationMemoryServers
        {
            get { return new ITranslationMemoryServer[0]; }
        }

        public ITranslationMemoryServer AddTranslationMemoryServer(string name, ServerType serverType, string serverAddress, int port, bool useDefaultProfile)
        {
            throw new NotSupportedException(ErrorMessages.ProjectsProvider_ServersNotSupported);
        }
    }
}
