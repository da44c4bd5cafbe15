/*
 * Remembers a folder location in a user settings group under the key "Location", and falls back to
 * DefaultLocation when nothing is stored. The setter can reduce a file path to its folder and can
 * store the parent of that folder instead.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.Common
{
	public class LocationSettingsRetriever : ILocationSettingsRetriever
	{
		private const string LocationPreference = "Location";

		public LocationSettingsRetriever (string settingsGroupId, string defaultLocation, IPath path, IDirectory dir, IUserSettingsService userService, bool isFileSelection = false, bool storeParentFolder = false)
		{
			SettingsGroupId = settingsGroupId;
			DefaultLocation = defaultLocation;
			UserSettingsService = userService;
			IsFileSelection = isFileSelection;
			StoreParentFolder = storeParentFolder;

			Path = path;
			Directory = dir;
		}

		public string SettingsGroupId { get; }
		protected IUserSettingsService UserSettingsService { get; }
		/// <summary>
		/// The group is fetched again on each access, not cached.
		/// </summary>
		protected ISettingsGroup Settings => UserSettingsService.UserSettings.GetSettingsGroup (SettingsGroupId);
		public string DefaultLocation { get; }

		public string InitialLocation
		{
			get => (string)Settings.GetSetting<string> (LocationPreference, DefaultLocation);
			set
			{
				var setting = Settings.GetSetting<string> (LocationPreference, DefaultLocation);
				// When selecting files, the value is a file path, so its folder is kept. For
				// example, a path to a file in folder C:\a\b gives C:\a\b, or C:\a when
				// StoreParentFolder is set.
				var orig = IsFileSelection ? Path.GetDirectoryName (value) : value;

				if (StoreParentFolder)
				{
					var parent = Directory.GetParent (orig);
					// A root folder has no parent, so null is stored.
					setting.Value = parent?.FullName;
				}
				else
				{
					setting.Value = orig;
				}
			}
		}
		public bool StoreParentFolder { get; set; }
		public bool IsFileSelection { get; set; }
		private IDirectory Directory { get; }
		private IPath Path { get; }
	}
}
