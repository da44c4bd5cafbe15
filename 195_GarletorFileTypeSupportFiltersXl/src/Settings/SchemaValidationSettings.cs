/*
 * Holds one setting, the error level, which defaults to Warning. It loads that value from, and
 * saves it to, the settings group of the given file type configuration.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Settings
{
    /// <summary>
    /// How a file that is not valid XLIFF is reported: the level of the message, or Undefined for
    /// no message.
    /// </summary>
    public class SchemaValidationSettings : FileTypeSettingsBase
    {
        public const string SettingErrorLevel = "SchemaValidationErrorLevel";

        private const ErrorLevel DefaultErrorLevel = ErrorLevel.Warning;

        private ErrorLevel _errorLevel;

        public SchemaValidationSettings()
        {
            // A new object therefore holds Warning before any bundle is read.
            ResetToDefaults();
        }

        public ErrorLevel ErrorLevel
        {
            get => _errorLevel;
            set
            {
                _errorLevel = value;
                // Raised on every assignment, including one that does not change the value.
                OnPropertyChanged(SettingErrorLevel);
            }
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // A configuration with no stored value gets Warning.
            ErrorLevel = GetSettingFromSettingsGroup(group, SettingErrorLevel, DefaultErrorLevel);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // The default is passed along with the current value so the base class can compare
            // them.
            UpdateSettingInSettingsGroup(group, SettingErrorLevel, ErrorLevel, DefaultErrorLevel);
        }

        public override void ResetToDefaults()
        {
            ErrorLevel = DefaultErrorLevel;
        }
    }
}
