/*
 * Provides the settings page for embedded content in XML file types. The constructor builds parser
 * settings and regex rules through overridable factory methods. Both are reloaded from the
 * settings bundle whenever the control is fetched or created, then handed to the control along
 * with the page's Settings. Save pushes the control's edits into the settings before the base
 * saves them. Reset and refresh update the settings first and then redraw the control.
 */
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.EmbeddedContent
{
    [FileTypeSettingsPage(Id = "XmlEmbedddedContentProcessor_Settings",
         Name = "XmlEmbeddedContentSettingsPage_Name",
         Description = "XmlEmbeddedContentSettingsPage_Description",
         HelpTopic = "Json_EmbeddedContent")]
    public class EmbeddedContentSettingsPage : AbstractFileTypeSettingsPage<EmbeddedContentSettingsControl, EmbeddedContentProcessingSettings>
    {
        private readonly XmlParserSettings _parserSettings;
        private EmbeddedContentSettingsControl _control;
        private readonly EmbeddedContentRegexSettings _embeddedContentRegexSettings;
        /// <summary>
        /// Starts as false in the constructor and is copied to the control each time it is fetched
        /// or created, so a subclass can set it before then.
        /// </summary>
        protected bool _insertXpathSelector;

        public EmbeddedContentSettingsPage()
        {
            // Overrides of these factory methods run before any subclass constructor body, so they
            // must not rely on subclass fields.
            _parserSettings = IntitializeParserSettings();
            _embeddedContentRegexSettings = InitializeRegexProcessorSettings();
            _insertXpathSelector = false;
        }

        protected virtual EmbeddedContentRegexSettings InitializeRegexProcessorSettings()
        {
            return new EmbeddedContentRegexSettings();
        }

        protected virtual XmlParserSettings IntitializeParserSettings()
        {
            return new XmlParserSettings();
        }
      
        /// <summary>
        /// Reset all of the UI settings.
        /// </summary>
        public override void ResetToDefaults()
        {
            // The regex rules live in their own field, so they are reset here before the base
            // reset and the control redraw.
            _embeddedContentRegexSettings.ResetToDefaults();
            base.ResetToDefaults();
            Control.UpdateControl();
        }
        /// <summary>
        /// Update the settings object
        /// </summary>
        public override void Save()
        {
            // The control must write its edits into the settings first; otherwise base.Save would
            // store the old values.
            Control.UpdateSettings();
            base.Save();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateControl();
        }

        public override object GetControl()
        {
            // The as cast yields null if the base returns another type, and then only the two
            // settings reloads below take effect.
            _control = base.GetControl() as EmbeddedContentSettingsControl;
            _parserSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            _embeddedContentRegexSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);

            if (_control != null)
            {
                _control.ParserSettings = _parserSettings;
                _control.LegacyProcessorRules = _embeddedContentRegexSettings;
                _control.Settings = Settings;
                _control.SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds;
                // Unlike CreateAndInitializeControl, this path also passes the SettingsBundle to
                // the control.
                _control.SettingsBundle = SettingsBundle;
                _control.FileTypeConfigurationId = FileTypeConfigurationId;
                _control.InsertXPathSelector = _insertXpathSelector;
            }
            return _control;
        }

        protected override EmbeddedContentSettingsControl CreateAndInitializeControl()
        {
            _parserSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);

            _embeddedContentRegexSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);

            return new EmbeddedContentSettingsControl
            {
                ParserSettings = _parserSettings,
                LegacyProcessorRules = _embeddedContentRegexSettings,
                Settings = Settings,
                FileTypeConfigurationId = FileTypeConfigurationId,
                SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds,
                InsertXPathSelector = _insertXpathSelector
            };
        }
    }
}
