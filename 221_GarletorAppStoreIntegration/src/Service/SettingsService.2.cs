/*
 * Stores Settings as JSON in one file per studio major version under the plugin settings folder.
 * LoadSettings is the entry point: it writes a default file when none exists or the content is not
 * a JSON object. It then fills defaults and adds missing repository flags, saving whenever it
 * changes what is on disk. The other methods reload or overwrite that same file, and
 * SaveRepositoryOptions raises RepositorySettingsOptionsRaised after writing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SharpCompress;
using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Model.Interface;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Versioning;

namespace Garletor.AppStoreIntegration.Service
{
	public class SettingsService : ISettingsService
	{
		private readonly IFile _file;
		private readonly IPath _path;
		private readonly IPluginPaths _pluginPaths;

		private readonly string _settingsFilePath;

		public SettingsService(IFile file, IPath path, IPluginPaths pluginPaths)
		{
			_file = file;
			_path = path;
			_pluginPaths = pluginPaths;

			var versionService = new StudioVersionService();
			var studioVersion = versionService.GetStudioVersion()?.ExecutableVersion;
			var studioMajor = studioVersion?.Major;
			// If no version is known, studioMajor is null and the name becomes settings_.json.
			var settingsFile = $"settings_{studioMajor}.json";
			_settingsFilePath = _path.Combine(_pluginPaths.SettingsFolder, settingsFile);
		}

		public event RepositorySettingsOptionEventRaiser RepositorySettingsOptionsRaised;
		public bool IsValidUri(string url)
		{
			return System.Uri.IsWellFormedUriString(url, System.UriKind.Absolute);
		}

		public Settings LoadSettings()
		{
			if (!_file.Exists(_settingsFilePath))
			{
				return CreateInitialSettings();
			}

			var existingSettingsFile = _file.ReadAllText(_settingsFilePath);
			// IsValidJson uses JObject.Parse, so an array or a bare value also counts as invalid,
			// and the file is replaced.
			if (!IsValidJson(existingSettingsFile))
			{
				_file.Delete(_settingsFilePath);
				return CreateInitialSettings();
			}

			var settings = JsonConvert.DeserializeObject<Settings>(existingSettingsFile);

			// A scale of 3 falls back to 1. These in-memory fixes reach disk only if a later
			// branch saves.
			if (settings.UIScale < .5f || settings.UIScale > 2.0f)
			{
				settings.UIScale = 1f;
			}

			if (string.IsNullOrEmpty(settings.SelectedListing))
			{
				settings.SelectedListing = "Detailed";
			}

			settings.PluginDirectoryInfo ??= new PluginDirectoryInfo(PluginDirectory.Roaming);
			settings.ExternalAppsDownloadFolder ??= _pluginPaths.DownloadFolder;
			settings.PrivateRepositoryList??= new List<PrivateRepository>();
			// A file lacking the IsAppStoreRepositoryChecked property gets that flag set to true
			// and is saved at once.
			var settingsFileContainsSelectStudioOption = CheckIfSettingsOptionsExist(existingSettingsFile,
				nameof(Settings.IsAppStoreRepositoryChecked), string.Empty);
			if (settingsFileContainsSelectStudioOption)
			{
				// If the first private repository has no IsChecked token, every listed repository
				// is marked checked and saved. An empty list makes the [0] lookup throw, so the
				// check returns false and CheckExistingRepositoriesAdded returns early.
				var privatePackagesExist =
					CheckIfSettingsOptionsExist(existingSettingsFile, nameof(Settings.PrivateRepositoryList),
						nameof(PrivateRepository.IsChecked));
				if (!privatePackagesExist)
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

		private Settings CreateInitialSettings()
		{
			var settings = new Settings
			{
				IsAppStoreRepositoryChecked = true,
				PrivateRepositoryList = Array.Empty<PrivateRepository>()
			};

			var initialSettings = string.Empty;
			// The stream returned by Create is disposed before WriteAllText writes to the same
			// path.
			using (_file.Create(_settingsFilePath))
			{
				initialSettings = JsonConvert.SerializeObject(settings);
			}

			_file.WriteAllText(_settingsFilePath, initialSettings);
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
			var settings = LoadSettings();
			var repositories = settings.PrivateRepositoryList?.ToList();
			// A match needs both Name and Url to be equal, case-sensitive. Settings are reloaded
			// from disk on every call.
			return repositories?.Exists(r => r.Name.Equals(privateRepository.Name) && r.Url.Equals(privateRepository.Url)) == true;
		}

		public void SaveRepositoryOptions(Settings newSettings)
		{
			SaveSettings(newSettings);
			// The event fires after the file is written, so handlers that call LoadSettings see
			// the new values.
			RepositorySettingsOptionsRaised?.Invoke();
		}

		public void SaveSettings(Settings newSettings)
		{
			var newSettingsString = JsonConvert.SerializeObject(newSettings);
			_file.WriteAllText(_settingsFilePath, newSettingsString);
		}

		private void CheckExistingRepositoriesAdded(Settings settings)
		{
			if (!settings.PrivateRepositoryList.Any())
			{
				return;
			}

			settings.PrivateRepositoryList.ForEach(pr => { pr.IsChecked = true; });
			SaveSettings(settings);
		}

		private bool CheckIfSettingsOptionsExist(string existingSettingsFile, string propertyName, string childrenName)
		{
			var settingsJObject = GetSettingsJObject(existingSettingsFile);
			if (settingsJObject == null)
			{
				return false;
			}

			try
			{
				// An empty childrenName checks for a top-level property. Otherwise the child token
				// is looked up in the first element of the named property.
				return string.IsNullOrEmpty(childrenName)
					? settingsJObject.Property(propertyName) != null
					: settingsJObject?[propertyName]?[0]?.SelectToken(childrenName) != null;
			}
			catch
			{
				return false;
			}
		}

		private JObject GetSettingsJObject(string existingSettingsFile)
		{
			var settingsFileUsed = !string.IsNullOrEmpty(existingSettingsFile);
			// Empty text returns null, which CheckIfSettingsOptionsExist reports as false.
			return !settingsFileUsed ? null : JObject.Parse(existingSettingsFile);
		}
	}
}
