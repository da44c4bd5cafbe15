using System;
using System.IO;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
	/// <summary>
	/// Where AutoSuggest dictionaries are kept: the "AutoSuggest Dictionaries" folder beside the user's translation
	/// memories by default, and the folder the user last opened or saved one in, remembered in the user settings.
	/// </summary>
	public class AutoSuggestDictionaryLocation : IAutoSuggestDictionaryLocation
	{
		private const string RecentAutoSuggestDictionariesLocationSetting = "RecentAutoSuggestDictionariesLocation";

		private static Setting<string> RecentLocationSetting =>
			GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(typeof(AutoSuggestDictionaryLocation).FullName)
				.GetSetting(RecentAutoSuggestDictionariesLocationSetting, DefaultLocation);

		private static string DefaultLocation =>
			Path.Combine(Path.GetDirectoryName(CommonPaths.DefaultTranslationMemoriesLocation), "AutoSuggest Dictionaries");

		public string DefaultAutoSuggestDictionariesLocation => DefaultLocation;

		public string RecentAutoSuggestDictionariesLocation => RecentLocationSetting.Value;

		public string OpenAutoSuggestDictionary(IWin32Window owner)
		{
			using (var dialog = new OpenFileDialog { CheckFileExists = true, Filter = FileTypes.AutoSuggestDictionaryFileFilter })
			{
				return Show(dialog, owner);
			}
		}

		public string SaveAutoSuggestDictionary(IWin32Window owner)
		{
			using (var dialog = new SaveFileDialog { OverwritePrompt = true, Filter = FileTypes.AutoSuggestDictionaryFileFilter,
				DefaultExt = FileTypes.AutoSuggestDictionaryFileExtension })
			{
				return Show(dialog, owner);
			}
		}

		/// <summary>The file the user picks, starting in the recent folder, which then becomes the picked file's; null when cancelled.</summary>
		private static string Show(FileDialog dialog, IWin32Window owner)
		{
			Setting<string> recentLocation = RecentLocationSetting;
			dialog.InitialDirectory = recentLocation.Value;
			if (dialog.ShowDialog(owner) != DialogResult.OK || string.IsNullOrEmpty(dialog.FileName))
			{
				return null;
			}

			recentLocation.Value = Path.GetDirectoryName(dialog.FileName);
			return dialog.FileName;
		}
	}
}
