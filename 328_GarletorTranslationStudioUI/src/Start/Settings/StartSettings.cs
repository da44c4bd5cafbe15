/*
 * Settings group for start-page options. Its one bool setting, OptOutFromRssNotifications, uses
 * its property name as its id and defaults to false, so RSS notifications stay on unless the user
 * opts out.
 */
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.UI.Start.Settings
{
	public class StartSettings : SettingsGroup
	{
		public const string SettingId_Start_OptOutFromRssNotifications = nameof(OptOutFromRssNotifications);


		public StartSettings() { }

		public Setting<bool> OptOutFromRssNotifications => GetSetting<bool>(SettingId_Start_OptOutFromRssNotifications);

		protected override object GetDefaultValue(string settingId)
		{
			switch (settingId)
			{
				case SettingId_Start_OptOutFromRssNotifications:
					return false;

				default:
					// Any other id has a null default.
					return null;
			}
		}
	}
}
