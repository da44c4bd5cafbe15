using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Class that represents an options page (category) in the Studio UI.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xhtml_ParserRulesSettings",
        Name = "ParserRulesSettings_Name",
        Description = "ParserRulesSettings_Description",
        HelpTopic = "Generic_XML_Parser_Rules_Settings")]
    public class XHTMLParserRulesOptionsPage: XmlParserRulesOptionsPage
    {
        /// <summary>
        /// Supplies XHTML parser defaults in place of generic XML ones; the rest of the page comes
        /// from the XML parser rules page.
        /// </summary>
        protected override XmlParserSettings CreateAndInitializeSettings()
        {
            XHTMLParserSettings xhtmlParserSettings = new XHTMLParserSettings();

            // Populate the settings with what's defined in the settings bundle
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                // Stored rules replace the XHTML defaults only when both the bundle and the
                // configuration Id are set; otherwise the defaults stand.
                xhtmlParserSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            return xhtmlParserSettings;
        }


    }
}
