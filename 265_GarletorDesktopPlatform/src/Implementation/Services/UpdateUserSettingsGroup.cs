/*
 * Keeps the user's two update choices as named settings, with automatic checking on by default and
 * downloading off by default.
 */
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	/// <summary>
	/// The user's update choices: check automatically (the default), and download what is found.
	/// </summary>
	internal class UpdateUserSettingsGroup : SettingsGroup
	{
		private const string AutomaticCheckForUpdateSetting = "AutomaticCheckForUpdate";
		private const string AutomaticallyDownloadUpdateSetting = "AutomaticallyDownloadUpdate";

		public bool AutomaticCheckForUpdate
		{
			// The getter and setter pass the same default, true, so keep the two in step if the
			// default ever changes.
			get => GetSetting(AutomaticCheckForUpdateSetting, true).Value;
			set => GetSetting(AutomaticCheckForUpdateSetting, true).Value = value;
		}

		public bool AutomaticallyDownloadUpdate
		{
			get => GetSetting(AutomaticallyDownloadUpdateSetting, false).Value;
			set => GetSetting(AutomaticallyDownloadUpdateSetting, false).Value = value;
		}
	}
}
