namespace Garletor.ProjectApi
{
    /// <summary>
    /// The entry point of the project API: the projects providers, servers and credentials known
    /// on this machine.
    /// </summary>
    public interface IApplication
    {
        /// <summary>
        /// The projects providers registered on this machine.
        /// </summary>
        ProjectsProviderInfo[] AllProjectsProviders { get; }

        /// <summary>
        /// Opens the projects provider the info describes.
        /// </summary>
        IProjectsProvider GetProjectsProvider(ProjectsProviderInfo projectsProviderInfo);

        /// <summary>
        /// Opens the projects provider the info describes, reporting through the given server
        /// events.
        /// </summary>
        IProjectsProvider GetProjectsProvider(ProjectsProviderInfo projectsProviderInfo, IServerEvents serverEvents);

        /// <summary>
        /// The handler of server and translation provider events the providers were opened with; null when none was given.
        /// </summary>
        IServerEvents ServerEvents { get; }

        /// <summary>
        /// Opens, and registers if needed, the local project server in the given folder.
        /// </summary>
        ILocalProjectServer GetLocalProjectServer(string localDataFolder, string userId);

        void RemoveLocalProjectServer(ILocalProjectServer localProjectServer);

        ICredentialProvider CredentialProvider { get; }

        IConnectionOptions ConnectionOptions { get; }

        ITranslationMemoryServer[] TranslationMemoryServers { get; }

        ITranslationMemoryServer AddTranslationMemoryServer(string name, ServerType serverType, string serverAddress, int port, bool useDefaultProfile);
    }
}
