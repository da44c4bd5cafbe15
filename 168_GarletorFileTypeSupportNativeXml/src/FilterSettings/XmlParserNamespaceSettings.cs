using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The namespace part of the parser settings, as its own settings page edits it: the user's
    /// namespace declarations and whether they or the document's win. It reads and writes the
    /// same settings as XmlParserSettings.
    /// </summary>
    public class XmlParserNamespaceSettings : FileTypeSettingsBase
    {
        private XmlParserSettings _parserSettings = new XmlParserSettings();

        public System.Collections.Generic.List<XmlParserNamespace> Namespaces => _parserSettings.Namespaces;

        public XmlParserSettings.NamespaceUse NamespaceUsage
        {
            get { return _parserSettings.NamespaceUsage; }
            set { _parserSettings.NamespaceUsage = value; }
        }

        public override void ResetToDefaults()
        {
            _parserSettings.ResetToDefaults();
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            _parserSettings.PopulateFromSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var stored = new XmlParserSettings();
            stored.PopulateFromSettingsBundle(settingsBundle, fileTypeConfigurationId);
            stored.Namespaces.Clear();
            stored.Namespaces.AddRange(Namespaces);
            stored.NamespaceUsage = NamespaceUsage;
            stored.SaveToSettingsBundle(settingsBundle, fileTypeConfigurationId);
        }
    }
}
