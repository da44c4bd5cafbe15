/*
 * Holds the connection check interval as a user setting, defaulting to 30; the checker multiplies
 * it by 1000 for its timer.
 */
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.LanguageCloud.Connectivity
{
	class ConnectionCheckSettings : SettingsGroup
	{
		private const string CheckIntervalSetting = "ConnectionCheckInterval";

		public int ConnectionCheckInterval 
		{
			get => GetSetting<int>(CheckIntervalSetting, 30);
            set => GetSetting<int>(CheckIntervalSetting).Value = value;
		}
	}
}
