using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Excel
{
    /// <summary>
    /// Class that holds excel specific worksheet settings that relate to text extraction.
    /// </summary>
    public class WorksheetSettings : FileTypeSettingsBase
    {
        #region settings constants

        /// <summary>
        /// Unique key name for extracting/saving text exceeding Excel limits extraction to/from the SDLXLIFF.
        /// </summary>
        public const string SettingTextExceeding = "TextExceedingMSExcelLimitsBackwardConversion";
        
        /// <summary>
        /// Unique key name for extracting/saving the translate sheet names option to/from the SDLXLIFF.
        /// </summary>
        public const string SettingTranslateSheetNames = "TranslateSheetNames";

        /// <summary>
        /// Break conversion if limits are exceeded by default.
        /// </summary>
        private const TextLimit DefaultTextExceeding = TextLimit.BreakConversion;

        /// <summary>
        /// Translate sheet names by default.
        /// </summary>
        private const bool DefaultTranslateSheetNames = true;

        #endregion settings constants

        #region Private fields

        /// <summary>
        /// Define the textexceeding setting which will be assigned in ResetToDefaults.
        /// </summary>
        private TextLimit _textExceeding;

        /// <summary>
        /// Define the translate sheet names setting which will be assigned in ResetToDefaults.
        /// </summary>
        private bool _translateSheetNames;

        #endregion Private fields


        /// <summary>
        /// Gets/sets the user's TextExceedingMSExcelLimitsBackwardConversion value.
        /// </summary>
        public TextLimit TextExceedingMSExcelLimitsBackwardConversion
        {
            get { return _textExceeding; }
            set
            {
                _textExceeding = value;
                // The notification uses the key name, which differs from the property name
                // TextExceedingMSExcelLimitsBackwardConversion only by the Setting prefix of the
                // constant, so listeners must compare against SettingTextExceeding.
                OnPropertyChanged(SettingTextExceeding);
            }
        }

        /// <summary>
        /// Gets/sets the user's TranslateSheetNames value.
        /// </summary>
        public bool TranslateSheetNames
        {
            get { return _translateSheetNames; }
            set
            {
                _translateSheetNames = value;
                OnPropertyChanged(SettingTranslateSheetNames);
            }
        }

        /// <summary>
        /// Empty constructor to initialise a new instance of WorksheetSettings.
        /// </summary>
        public WorksheetSettings()
        {
            // Setting defaults here means a new instance breaks conversion on exceeded limits and
            // translates sheet names until loaded or changed.
            ResetToDefaults();
        }
        
        /// <summary>
        /// Assign default values to all class properties that this class defines; it overrides
        /// FileTypeSettingsBase's version.
        /// </summary>
        public override void ResetToDefaults()
        {
            // Both assignments go through the setters, so a reset raises two change notifications.
            TextExceedingMSExcelLimitsBackwardConversion = DefaultTextExceeding;
            TranslateSheetNames = DefaultTranslateSheetNames;
        }

        /// <summary>
        /// Populate the class properties from the given settingsBundle/filterDefinitionId; it overrides
        /// FileTypeSettingsBase's version.
        /// </summary>
        /// <param name="settingsBundle">The ISettingsBundle containing the SDLXLIFF extraction settings.</param>
        /// <param name="filterDefinitionId">The filter definition that uniquely identifies the Excel filter.</param>
        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string filterDefinitionId)
        {
            // These keys share the filter's group with the other Excel settings classes, so they
            // must not collide with keys used there.
            var group = settingsBundle.GetSettingsGroup(filterDefinitionId);
            // A missing entry falls back to breaking conversion, matching the value set by
            // ResetToDefaults.
            TextExceedingMSExcelLimitsBackwardConversion = GetSettingFromSettingsGroup(group, SettingTextExceeding,
                DefaultTextExceeding);
            // A missing entry falls back to true, so sheet names are translated unless a bundle
            // stores false.
            TranslateSheetNames = GetSettingFromSettingsGroup(group, SettingTranslateSheetNames,
                DefaultTranslateSheetNames);
        }

        /// <summary>
        /// Save the class properties to the given settingsBundle/filterDefinitionId; it overrides
        /// FileTypeSettingsBase's version.
        /// </summary>
        /// <param name="settingsBundle">The ISettingsBundle containing the settings to populate.</param>
        /// <param name="filterDefinitionId">The filter definition that uniquely identifies the Excel filter.</param>
        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string filterDefinitionId)
        {
            var group = settingsBundle.GetSettingsGroup(filterDefinitionId);
            // Load and save must use the same key and default pair, otherwise a saved value and a
            // missing one would not read back alike.
            UpdateSettingInSettingsGroup(group, SettingTextExceeding, TextExceedingMSExcelLimitsBackwardConversion,
                DefaultTextExceeding);
            UpdateSettingInSettingsGroup(group, SettingTranslateSheetNames, TranslateSheetNames,
                DefaultTranslateSheetNames);
        }
    }
}
