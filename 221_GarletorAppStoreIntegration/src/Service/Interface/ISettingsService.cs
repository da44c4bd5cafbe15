using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Interface;
using System.Collections.Generic;

namespace Garletor.AppStoreIntegration.Service.Interface
{
    /// <summary>
    /// Parameterless, so subscribers receive no data with the raised event.
    /// </summary>
    public delegate void RepositorySettingsOptionEventRaiser();

    public interface ISettingsService
    {
        event RepositorySettingsOptionEventRaiser RepositorySettingsOptionsRaised;

        bool IsValidUri(string uri);

        Settings LoadSettings();

        bool RepositoryAlreadyExist(IPrivateRepository privateRepository);

        /// <summary>
        /// Omitting isDisposing passes false.
        /// </summary>
        void SaveRepositoryOptions(Settings newSettings, bool isDisposing = false);

        /// <summary>
        /// Saves the settings after the private store list (<paramref name="isPrivateRepo"/>) or the choice of stores
        /// changed, and tells the listeners (the plug-in service reloads the stores).
        /// </summary>
        void SaveRepositoryOptions(Settings newSettings, bool isPrivateRepo, bool isDisposing = false);

        void SaveSettings(Settings newSettings);

        List<Repository> GetPrivateRepositories();

        /// <summary>
        /// Unlike the other save methods, reports its outcome as a bool.
        /// </summary>
        bool SavePrivateRepositories(IEnumerable<Repository> repositories);
    }
}
