/*
 * Loads and saves Settings, with a separate save for repository options; validates URIs, checks
 * whether a repository already exists, and raises a parameterless event for repository settings
 * options.
 */
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Interface;

namespace Garletor.AppStoreIntegration.Service.Interface
{
    public delegate void RepositorySettingsOptionEventRaiser();
    public interface ISettingsService
    {
        event RepositorySettingsOptionEventRaiser RepositorySettingsOptionsRaised;

        bool IsValidUri(string uri);

        Settings LoadSettings();

        bool RepositoryAlreadyExist(IPrivateRepository privateRepository);

        void SaveRepositoryOptions(Settings newSettings);

        void SaveSettings(Settings newSettings);
    }
}
