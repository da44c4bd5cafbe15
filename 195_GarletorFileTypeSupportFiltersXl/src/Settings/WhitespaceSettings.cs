/*
 * Holds one setting, the whitespace handling mode, which defaults to AlwaysPreserve. It loads that
 * value from, and saves it to, the settings group of the given file type configuration through the
 * base class helpers.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xliff.Settings
{
    /// <summary>
    /// Whether whitespace in source and target text is kept as written or collapsed.
    /// </summary>
    public class WhitespaceSettings : FileTypeSettingsBase
    {
        public const string SettingWhitespaceHandling = "WhitespaceHandling";

        private const WhitespaceHandling DefaultWhitespaceHandling = WhitespaceHandling.AlwaysPreserve;

        private WhitespaceHandling _whitespaceHandling;

        public WhitespaceSettings()
        {
            // A new object therefore holds AlwaysPreserve before any bundle is read.
            ResetToDefaults();
        }

        /// <summary>
        /// Normalize collapses whitespace unless the file, group or trans-unit says
        /// xml:space="preserve"; AlwaysNormalize collapses it regardless.
        /// </summary>
        public WhitespaceHandling WhitespaceHandling
        {
            get => _whitespaceHandling;
            set
            {
                _whitespaceHandling = value;
                // Raised on every assignment, including one that does not change the value.
                OnPropertyChanged(SettingWhitespaceHandling);
            }
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // A configuration with no stored value gets AlwaysPreserve.
            WhitespaceHandling = GetSettingFromSettingsGroup(group, SettingWhitespaceHandling, DefaultWhitespaceHandling);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // The default is passed along with the current value so the base class can compare
            // them.
            UpdateSettingInSettingsGroup(group, SettingWhitespaceHandling, WhitespaceHandling, DefaultWhitespaceHandling);
        }

        public override void ResetToDefaults()
        {
            WhitespaceHandling = DefaultWhitespaceHandling;
        }
    }
}
