using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.RalbeTia.Interfaces;

namespace Garletor.RalbeTia.Settings
{
	/// <summary>
	/// The tips' settings in the user's settings: whether the welcome flow still shows at start-up, the
	/// tips the user has seen and how long a tip must stay on screen to count as seen.
	/// </summary>
	internal class RalbeTiaSettings : IRalbeTiaSettings
	{
		private const string SettingsGroupId = "RalbeTiaSettings";
		private const string ShowFirstStartUpRalbeTiaSetting = "ShowFirstStartUpRalbeTia";
		private const string SeenTipsSetting = "SeenTips";
		private const string SeenTipTimeSetting = "SeenTipTime";
		private const char SeenTipsSeparator = ';';
		private const int DefaultSeenTipTime = 5;

		private readonly Func<ISettingsGroup> _settingsGroup;

		/// <summary>
		/// The settings of the user settings the application runs with.
		/// </summary>
		public RalbeTiaSettings()
			: this(() => GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup(SettingsGroupId))
		{
		}

		public RalbeTiaSettings(Func<ISettingsGroup> settingsGroup)
		{
			_settingsGroup = settingsGroup;
		}

		public void ConfigureShowFirstStartUpRalbeTia(bool show)
		{
			_settingsGroup().GetSetting(ShowFirstStartUpRalbeTiaSetting, true).Value = show;
		}

		public void ConfigureSeenTipsSetting(List<string> list)
		{
			_settingsGroup().GetSetting(SeenTipsSetting, string.Empty).Value = string.Join(SeenTipsSeparator.ToString(), list.Distinct());
		}

		public bool IsConfiguredToShowRalbeTia()
		{
			return _settingsGroup().GetSetting(ShowFirstStartUpRalbeTiaSetting, true).Value;
		}

		public List<string> GetSeenTipsList()
		{
			var seenTips = _settingsGroup().GetSetting(SeenTipsSetting, string.Empty).Value;
			return seenTips.Split(new[] { SeenTipsSeparator }, StringSplitOptions.RemoveEmptyEntries).ToList();
		}

		/// <summary>
		/// Seconds; 5 unless the settings say otherwise.
		/// </summary>
		public int GetSeenTipTime()
		{
			return _settingsGroup().GetSetting(SeenTipTimeSetting, DefaultSeenTipTime).Value;
		}
	}
}
