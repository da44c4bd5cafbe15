using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Settings
{
	/// <summary>
	/// The user's settings of the translation memory manager's maintenance view, under the keys of
	/// <see cref="TranslationMemoryMaintenanceSettingsStrings"/>. By default tags show their ids, 50 units make a
	/// page, the field values column shows 3 values of each unit and whitespace is not shown.
	/// </summary>
	public class TranslationMemoryMaintenanceSettings : SettingsGroup, ITranslationMemoryMaintenanceSettings
	{
		public Setting<MaintenanceTagDisplayMode> TagDisplayMode =>
			GetSetting<MaintenanceTagDisplayMode>(TranslationMemoryMaintenanceSettingsStrings.MaintenanceTagDisplayMode_Setting);

		public Setting<bool> ShowFieldValuesColumn =>
			GetSetting<bool>(TranslationMemoryMaintenanceSettingsStrings.MaintenanceShowFieldValuesColumn_Setting);

		public Setting<int> NumberOfFieldValuesToDisplay =>
			GetSetting<int>(TranslationMemoryMaintenanceSettingsStrings.NumberOfFieldValuesToDisplay_Setting);

		public Setting<int> NumberOfTranslationUnitsToDisplay =>
			GetSetting<int>(TranslationMemoryMaintenanceSettingsStrings.NumberOfTranslationUnitsToDisplay_Setting);

		public Setting<bool> ShowWhitespaceCharacters =>
			GetSetting<bool>(TranslationMemoryMaintenanceSettingsStrings.ShowWhitespaceCharacters_Setting);

		protected override object GetDefaultValue(string settingId)
		{
			switch (settingId)
			{
				case TranslationMemoryMaintenanceSettingsStrings.MaintenanceTagDisplayMode_Setting:
					return MaintenanceTagDisplayMode.TagId;
				case TranslationMemoryMaintenanceSettingsStrings.MaintenanceShowFieldValuesColumn_Setting:
					return true;
				case TranslationMemoryMaintenanceSettingsStrings.NumberOfFieldValuesToDisplay_Setting:
					return 3;
				case TranslationMemoryMaintenanceSettingsStrings.NumberOfTranslationUnitsToDisplay_Setting:
					return 50;
				case TranslationMemoryMaintenanceSettingsStrings.ShowWhitespaceCharacters_Setting:
					return false;
			}
			return base.GetDefaultValue(settingId);
		}
	}
}
