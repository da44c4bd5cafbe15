/*
 * Keeps the choice of which script strings are translated as one notifying property, and copies it
 * to and from the settings group named by the file type configuration id under the ScriptHandling
 * key.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.ProjectApi.ProjectConversion.NativeHtmlSettings
{
    /// <summary>
    /// Which strings of the scripts in an HTML file are offered for translation.
    /// </summary>
    public class HtmlScriptHandlingSettings : FileTypeSettingsBase
    {
        private const string SettingScriptHandling = "ScriptHandling";

        private const ScriptHandling DefaultScriptHandling = ScriptHandling.TranslateNoStrings;

        private ScriptHandling _scriptHandling;

        public HtmlScriptHandlingSettings()
        {
            // Sets the default through the property, so a new instance starts at
            // TranslateNoStrings and raises one change notice.
            ResetToDefaults();
        }

        public ScriptHandling ScriptHandling
        {
            get { return _scriptHandling; }
            set { _scriptHandling = value; OnPropertyChanged(SettingScriptHandling); }
        }

        public override void ResetToDefaults()
        {
            ScriptHandling = DefaultScriptHandling;
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // No reset is needed first: the one property is assigned from the group, with the same
            // default that ResetToDefaults uses.
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            ScriptHandling = GetSettingFromSettingsGroup(settingsGroup, SettingScriptHandling, DefaultScriptHandling);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(settingsGroup, SettingScriptHandling, ScriptHandling, DefaultScriptHandling);
        }
    }
}
