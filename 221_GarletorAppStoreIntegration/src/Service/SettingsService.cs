/*
 * Keeps app store settings and the private repository list in two JSON files per studio major
 * version, both in the plugin settings folder. LoadSettings is the main entry point: it creates
 * missing files, replaces settings that do not parse, fills defaults in memory and migrates older
 * files by checking the raw JSON for keys before saving. Repositories are configured through
 * Repository.Configure both when saved and when read. SaveRepositoryOptions writes settings and
 * raises RepositorySettingsOptionsRaised to notify subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Versioning;
using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Interface;
using Garletor.AppStoreIntegration.Service.Interface;

namespace Garletor.AppStoreIntegration.Service
{
    public class SettingsService : ISettingsService
    {
        private readonly IFile _file;
        private readonly IPath _path;
        private readonly IPluginPaths _pluginPaths;

        private readonly string _settingsFilePath;
        private readonly string _repositoriesFilePath;

        public SettingsService(IFile file, IPath path, IPluginPaths pluginPaths)
        {
            _file = file;
            _path = path;
            _pluginPaths = pluginPaths;
            // File names carry the studio's major version, so major version 17 uses
            // settings_17.json and repositories_17.json, keeping each version's files apart.
            var currentStudioVersion = new StudioVersionService().GetStudioVersion().ExecutableVersion.Major;

            var settingsFileName = $"settings_{currentStudioVersion}.json";
            _settingsFilePath = _path.Combine(_pluginPaths.SettingsFolder, settingsFileName);

            var repositoriesFileName = $"repositories_{currentStudioVersion}.json";
            _repositoriesFilePath = _path.Combine(_pluginPaths.SettingsFolder, repositoriesFileName);
        }

        public event RepositorySettingsOptionEventRaiser RepositorySettingsOptionsRaised;

        public bool IsValidUri(string url)
        {
            return Uri.IsWellFormedUriString(url, UriKind.Absolute);
        }

        public Settings LoadSettings()
        {
            // The repositories file is ensured here as well, because GetPrivateRepositories reads
            // it without checking that it exists.
            if (!_file.Exists(_repositoriesFilePath))
            {
                CreateInitialPrivateRepositoriesFile();
            }

            if (!_file.Exists(_settingsFilePath))
            {
                CreateInitialSettings();
            }

            var fileContents = _file.ReadAllText(_settingsFilePath);

            // Content that does not parse as a JSON object, including an empty file or a top-level
            // array, is deleted and replaced by fresh defaults.
            if (!IsValidJson(fileContents))
            {
                _file.Delete(_settingsFilePath);

                CreateInitialSettings();
                fileContents = _file.ReadAllText(_settingsFilePath);
            }

            var settings = JsonConvert.DeserializeObject<Settings>(fileContents);

            // Defaults are fixed in memory: 0 items per page becomes 16, and a UI scale outside
            // 0.5 to 2, such as 3, becomes 1. These corrections reach the file only if one of the
            // saves below runs.
            if (settings.PluginsPerPage == 0)
            {
                settings.PluginsPerPage = 16;
            }

            if (settings.UIScale is < 0.5f or > 2f)
            {
                settings.UIScale = 1f;
            }

            if (string.IsNullOrEmpty(settings.SelectedListing))
            {
                settings.SelectedListing = "Detailed";
            }

            settings.PluginDirectoryInfo ??= new PluginDirectoryInfo(PluginDirectory.Roaming);
            settings.ExternalAppsDownloadFolder ??= _pluginPaths.DownloadFolder;
            settings.PrivateRepositoryList ??= new List<PrivateRepository>();

            // Migration reads the raw file text, not the deserialized object. A file without the
            // IsAppStoreRepositoryChecked key gets it set to true and saved. A file with that key,
            // but whose first private repository lacks IsChecked, has every repository checked and
            // saved.
            var hasNewSettings = CheckIfSettingsOptionsExist(fileContents, nameof(settings.IsAppStoreRepositoryChecked), string.Empty);

            if (hasNewSettings)
            {
                var repositoryHasChildren = CheckIfSettingsOptionsExist(fileContents, nameof(settings.PrivateRepositoryList), nameof(PrivateRepository.IsChecked));
                if (!repositoryHasChildren)
                {
                    CheckExistingRepositoriesAdded(settings);
                }
            }
            else
            {
                settings.IsAppStoreRepositoryChecked = true;
                SaveSettings(settings);
            }
            return settings;
        }

        public bool SavePrivateRepositories(IEnumerable<Repository> repositories)
        {
            try
            {
                // Unconfigured repositories are configured before serialization. Any exception,
                // including one from Configure or the write, makes the method return false.
                ConfigurePrivateRepositories(repositories);

                var json = JsonConvert.SerializeObject(repositories, Formatting.Indented);
                _file.WriteAllText(_repositoriesFilePath, json);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public List<Repository> GetPrivateRepositories()
        {
            var fileContents = _file.ReadAllText(_repositoriesFilePath);
            // A file holding JSON null deserializes to null and is replaced by an empty list.
            var repositories = JsonConvert.DeserializeObject<List<Repository>>(fileContents) ?? new List<Repository>();

            ConfigurePrivateRepositories(repositories);

            return repositories;
        }

        private void ConfigurePrivateRepositories(IEnumerable<Repository> repositories)
        {
            foreach (var repository in repositories)
            {
                if (!repository.IsConfigured)
                {
                    repository.Configure();
                }
            }
        }

        private void CreateInitialPrivateRepositoriesFile()
        {
            // Writes an empty JSON array, which GetPrivateRepositories reads back as an empty
            // list.
            SavePrivateRepositories(Array.Empty<Repository>());
        }

        private Settings CreateInitialSettings()
        {
            var settings = new Settings
            {
                IsAppStoreRepositoryChecked = true,
                PrivateRepositoryList = Array.Empty<PrivateRepository>()
            };

            string json;
            // The file is created and its handle disposed before WriteAllText runs, so the write
            // does not meet an open stream on the same file.
            using (_file.Create(_settingsFilePath))
            {
                json = JsonConvert.SerializeObject(settings);
            }

            _file.WriteAllText(_settingsFilePath, json);

            return settings;
        }

        private bool IsValidJson(string jsonString)
        {
            try
            {
                JObject.Parse(jsonString);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool RepositoryAlreadyExist(IPrivateRepository privateRepository)
        {
            // This calls LoadSettings, so it can create or rewrite settings files. A match needs
            // both Name and Url to be equal, and both comparisons are case-sensitive.
            var coded = LoadSettings().PrivateRepositoryList?.ToList();
            return coded != null && coded.Exists(r => r.Name.Equals(privateRepository.Name) && r.Url.Equals(privateRepository.Url));
        }

        public void SaveRepositoryOptions(Settings newSettings, bool isDisposing = false)
        {
            SaveSettings(newSettings);
            if (!isDisposing)
            {
                // Subscribers are notified only when not disposing.
                RepositorySettingsOptionsRaised?.Invoke();
            }
        }

        public void SaveRepositoryOptions(Settings newSettings, bool isPrivateRepo, bool isDisposing = false)
        {
            SaveRepositoryOptions(newSettings, isDisposing);
        }

        public void SaveSettings(Settings newSettings)
        {
            var json = JsonConvert.SerializeObject(newSettings);
            _file.WriteAllText(_settingsFilePath, json);
        }

        private void CheckExistingRepositoriesAdded(Settings settings)
        {
            // An empty list is left alone and nothing is saved.
            if (!settings.PrivateRepositoryList.Any())
            {
                return;
            }

            foreach (var repository in settings.PrivateRepositoryList)
            {
                repository.IsChecked = true;
            }

            SaveSettings(settings);
        }

        private bool CheckIfSettingsOptionsExist(string existingSettingsFile, string propertyName, string childrenName)
        {
            var settings = GetSettingsJObject(existingSettingsFile);
            if (settings == null)
            {
                return false;
            }

            try
            {
                // With no child name, only the top-level key is checked. Otherwise the first array
                // element is probed; an empty PrivateRepositoryList throws on [0], and the catch
                // reports false.
                return string.IsNullOrEmpty(childrenName) ? settings.Property(propertyName) != null : settings[propertyName]?[0]?.SelectToken(childrenName) != null;
            }
            catch
            {
                return false;
            }
        }

        private JObject GetSettingsJObject(string existingSettingsFile)
        {
            var settingsFileExists = !string.IsNullOrEmpty(existingSettingsFile);
            // An empty string gives null, which CheckIfSettingsOptionsExist reports as false. Any
            // other text is parsed and may throw.
            return !settingsFileExists ? null : JObject.Parse(existingSettingsFile);
        }
    }
}
