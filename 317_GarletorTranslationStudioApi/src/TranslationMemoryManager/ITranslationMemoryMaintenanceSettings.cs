/*
 * Maintenance view settings: tag display mode, the field values column and how many values it
 * shows, the number of translation units shown, and whitespace display. Through IEditableObject
 * they support BeginEdit, EndEdit and CancelEdit.
 */
using Garletor.Core.Settings;
using System.ComponentModel;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
	public interface ITranslationMemoryMaintenanceSettings : ISettingsGroup, INotifyPropertyChanged, IEditableObject
    {
        Setting<MaintenanceTagDisplayMode> TagDisplayMode { get; }

        Setting<bool> ShowFieldValuesColumn { get; }

        Setting<int> NumberOfFieldValuesToDisplay { get; }

        Setting<int> NumberOfTranslationUnitsToDisplay { get; }
        Setting<bool> ShowWhitespaceCharacters { get; }
    }

    /// <summary>
    /// String names of the settings above, one constant for each of the five properties.
    /// </summary>
    public static class TranslationMemoryMaintenanceSettingsStrings
    {
        public const string MaintenanceTagDisplayMode_Setting = "MaintenanceTagDisplayMode";
        public const string MaintenanceShowFieldValuesColumn_Setting = "MaintenanceShowFieldValuesColumn";
        public const string NumberOfTranslationUnitsToDisplay_Setting = "NumberOfTranslationUnitsToDisplay";
        public const string NumberOfFieldValuesToDisplay_Setting = "NumberOfFieldValuesToDisplay";
        /// <summary>
        /// Only this value ends in "_Setting" inside the string itself. A name rebuilt from the
        /// pattern of the other constants would not match it, so use the constant.
        /// </summary>
        public const string ShowWhitespaceCharacters_Setting = "ShowWhitespaceCharacters_Setting";
    }
}
