using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.Parser
{
    /// <summary>
    /// The parser rules page of an XML file type. A file type gives its own rules by overriding
    /// CreateAndInitializeSettings, and the namespace mapping its rules' prefixes are checked against by
    /// overriding InitializeNamespaceSettings.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xml_2_ParserSettings",
        Name = "Xml_2_ParserSettings_Name",
        Description = "Xml_2_ParserSettings_Description",
        HelpTopic = "Generic_XML_Parser_Rules_Settings")]
    public class ParserRulesPage : AbstractFileTypeSettingsPage<ParserRulesControl, XmlParserSettings>
    {
        /// <summary>
        /// The namespace mapping of the file type, before the bundle's is read into it.
        /// </summary>
        protected virtual XmlNamespaceSettings InitializeNamespaceSettings()
        {
            return new XmlNamespaceSettings();
        }

        protected override ParserRulesControl CreateAndInitializeControl()
        {
            var namespaceSettings = InitializeNamespaceSettings();
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                namespaceSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return new ParserRulesControl { NamespaceSettings = namespaceSettings, Settings = Settings };
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        public override void Save()
        {
            Control.UpdateSettings();
            base.Save();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}
