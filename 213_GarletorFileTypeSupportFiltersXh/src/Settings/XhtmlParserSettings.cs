using Garletor.FileTypeSupport.Filters.Xhtml;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings
{
    /// <summary>
    /// The parser rules of the XHTML file type, from its default settings: the body and the page title are
    /// translated, scripts and styles are not, the inline elements of HTML stay within the text, and the alt and
    /// title attributes are translated.
    /// </summary>
    public class XhtmlParserSettings : XmlParserSettings
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            var bundle = new XhtmlDefaultSettings().GetDefaultSettingsBundle(XhtmlConstants.FileTypeDefinitionId);
            PopulateFromSettingsBundle(bundle, XhtmlConstants.FileTypeDefinitionId);
        }

        protected override XmlParserSettings GetDefaultXmlParserSettings() => new XhtmlParserSettings();
    }
}
