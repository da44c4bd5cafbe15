using System;
using System.IO;
using Microsoft.Win32;
using Garletor.Desktop.Platform.Implementation.Services.Updater;
using Garletor.Desktop.Platform.Interfaces;
using Garletor.Desktop.Platform.Services;
using Garletor.Versioning;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// Where the updater is and what it may do: a machine policy can allow or forbid the check,
	/// else the user's setting decides; the updater and the file it writes its findings to are
	/// named in the application's configuration, else they are the update client beside the
	/// application and a file in the user's local data folder.
	/// </summary>
	internal class UpdateSettings : IUpdateSettings
	{
		private const string PolicyKey = @"SOFTWARE\Policies\Garletor\Studio";
		private const string PolicyValue = "CheckForUpdates";
		internal const string UpdateClientFilePathSetting = "UpdateClientFilePath";
		internal const string FilteredUpdateFilePathSetting = "FilteredUpdateFilePath";
		private const string UpdateClientFileName = "UpdateClient.exe";
		private const string FilteredUpdateFileName = "FilteredUpdate.xml";

		private readonly IUserSettingsService _userSettingsService;
		private readonly IConfigurationManager _configurationManager;

		public UpdateSettings(IUserSettingsService userSettingsService, IConfigurationManager configurationManager)
		{
			_userSettingsService = userSettingsService;
			_configurationManager = configurationManager;
		}

		public bool? CheckForUpdateGroupPolicy
		{
			get
			{
				try
				{
					using (var key = Registry.LocalMachine.OpenSubKey(PolicyKey))
					{
						var value = key?.GetValue(PolicyValue);
						return value is int number ? number != 0 : null;
					}
				}
				catch (Exception)
				{
					// A registry that cannot be read sets no policy.
					return null;
				}
			}
		}

		public bool CheckForUpdateUserSetting
		{
			get => SettingsGroup.AutomaticCheckForUpdate;
			set => SettingsGroup.AutomaticCheckForUpdate = value;
		}

		public bool AutomaticallyDownloadUpdate
		{
			get => SettingsGroup.AutomaticallyDownloadUpdate;
			set => SettingsGroup.AutomaticallyDownloadUpdate = value;
		}

		public bool NoAutoUpdate => NoAutoUpdateCommandLineProcessor.NoAutoUpdateParameter;

		public string UpdateClientFilePath => _configurationManager.AppSettings[UpdateClientFilePathSetting]
			?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UpdateClientFileName);

		public string FilteredUpdateFilePath => _configurationManager.AppSettings[FilteredUpdateFilePathSetting]
			?? Path.Combine(VersionedPaths.LocalUserAppDataPath, FilteredUpdateFileName);

		private UpdateUserSettingsGroup SettingsGroup => _userSettingsService.UserSettings.GetSettingsGroup<UpdateUserSettingsGroup>();
	}
}
