/*
 * Holds the three embedded content settings, each with a default, and moves them in and out of a
 * settings bundle group under the configuration id. The constructor resets to defaults through the
 * setters, and every setter raises a property change named by the same string that keys the
 * setting in the bundle. ParagraphUnitTokenConsumer uses the switch and the pattern to decide what
 * counts as embedded, and the parser passes the file type id to the framework with each embedded
 * value.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Json.Settings
{
    /// <summary>
    /// The settings of embedded content: the values whose JSON path matches a pattern are handed to
    /// another file type (for example HTML) instead of being extracted as plain text.
    /// </summary>
    public class EmbeddedContentSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// Each name is both the bundle key and the name raised on a property change.
        /// </summary>
        public const string SettingEnableEmbeddedContent = "EnableEmbeddedContent";
        public const string SettingEmbeddedContentPathPattern = "EmbeddedContentPathPattern";
        public const string SettingEmbeddedContentFileTypeId = "EmbeddedContentFileTypeId";

        /// <summary>
        /// Off by default; with the default empty pattern nothing would match even when switched
        /// on.
        /// </summary>
        private const bool DefaultEnableEmbeddedContent = false;
        private const string DefaultEmbeddedContentPathPattern = "";
        /// <summary>
        /// No file type is named until one is set.
        /// </summary>
        private const string DefaultEmbeddedContentFileTypeId = "";

        private bool _enableEmbeddedContent;
        private string _embeddedContentPathPattern;
        private string _embeddedContentFileTypeId;

        public EmbeddedContentSettings()
        {
            // Goes through the setters, so a new instance has raised a change for each setting.
            ResetToDefaults();
        }

        public bool EnableEmbeddedContent
        {
            get => _enableEmbeddedContent;
            set
            {
                _enableEmbeddedContent = value;
                OnPropertyChanged(SettingEnableEmbeddedContent);
            }
        }

        /// <summary>
        /// A regular expression matched against the JSON path of each text value.
        /// </summary>
        public string EmbeddedContentPathPattern
        {
            get => _embeddedContentPathPattern;
            set
            {
                _embeddedContentPathPattern = value;
                OnPropertyChanged(SettingEmbeddedContentPathPattern);
            }
        }

        /// <summary>
        /// The file type definition that processes the embedded content.
        /// </summary>
        public string EmbeddedContentFileTypeId
        {
            get => _embeddedContentFileTypeId;
            set
            {
                _embeddedContentFileTypeId = value;
                OnPropertyChanged(SettingEmbeddedContentFileTypeId);
            }
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // A setting the group does not hold takes its default.
            EnableEmbeddedContent = GetSettingFromSettingsGroup(group, SettingEnableEmbeddedContent, DefaultEnableEmbeddedContent);
            EmbeddedContentPathPattern = GetSettingFromSettingsGroup(group, SettingEmbeddedContentPathPattern, DefaultEmbeddedContentPathPattern);
            EmbeddedContentFileTypeId = GetSettingFromSettingsGroup(group, SettingEmbeddedContentFileTypeId, DefaultEmbeddedContentFileTypeId);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Each setting is written under the same key it is read with, and its default is
            // passed with it.
            UpdateSettingInSettingsGroup(group, SettingEnableEmbeddedContent, EnableEmbeddedContent, DefaultEnableEmbeddedContent);
            UpdateSettingInSettingsGroup(group, SettingEmbeddedContentPathPattern, EmbeddedContentPathPattern, DefaultEmbeddedContentPathPattern);
            UpdateSettingInSettingsGroup(group, SettingEmbeddedContentFileTypeId, EmbeddedContentFileTypeId, DefaultEmbeddedContentFileTypeId);
        }

        public override void ResetToDefaults()
        {
            // The same defaults PopulateFromSettingsBundle falls back on.
            EnableEmbeddedContent = DefaultEnableEmbeddedContent;
            EmbeddedContentPathPattern = DefaultEmbeddedContentPathPattern;
            EmbeddedContentFileTypeId = DefaultEmbeddedContentFileTypeId;
        }
    }
}
