/*
 * Loads the notification settings lazily from a JSON file and writes them back on request. The
 * first read of Settings creates one CommunitySettings object that every later read returns, so
 * callers change it in place and then call Save. A missing file or a JSON null gives default
 * settings.
 */
using System.IO;
using System.Windows.Forms;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Model;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Settings.Interface;
using Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Wrappers.Interface;
using Garletor.Versioning;

namespace Garletor.TranslationStudio.Plugins.CommunityInside.Notifications.Settings
{
	/// <summary>
	/// Keeps the user's settings in CommunityNotificationsSettings.json in the version's user data folder.
	/// </summary>
	public class CommunitySettingsService : ICommunitySettingsService
	{
		private const string SettingsFileName = "CommunityNotificationsSettings.json";
		/// <summary>
		/// Static, so every instance shares it; Save reads Settings while holding it, which works
		/// because a C# lock can be taken again by the thread that already holds it.
		/// </summary>
		private static readonly object FileLock = new object();

		private readonly IJsonConverter _jsonConverter;
		private readonly string _filePath;
		private CommunitySettings _settings;

		public CommunitySettingsService(IJsonConverter jsonConverter)
		{
			_jsonConverter = jsonConverter;
			_filePath = Path.Combine(VersionedPaths.UserAppDataPath, SettingsFileName);
		}

		public CommunitySettings Settings
		{
			get
			{
				lock (FileLock)
				{
					return _settings ?? (_settings = File.Exists(_filePath)
						? _jsonConverter.Deserialize<CommunitySettings>(File.ReadAllText(_filePath)) ?? new CommunitySettings()
						: new CommunitySettings());
				}
			}
		}

		public void Save()
		{
			lock (FileLock)
			{
				// Creates the folder if it is not there yet, so the first save succeeds.
				Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
				File.WriteAllText(_filePath, _jsonConverter.Serialize(Settings));
			}
		}

		public void ShowUi()
		{
			var answer = MessageBox.Show(StringResources.NotificationsSettingsAction_Description, StringResources.NotificationsSettingsAction_Name,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question,
				Settings.NotificationsEnabled ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2);
			Settings.NotificationsEnabled = answer == DialogResult.Yes;
			Save();
		}
	}
}
