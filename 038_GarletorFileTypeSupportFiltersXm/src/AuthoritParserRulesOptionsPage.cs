/*
 * Supplies the Authorit parser rules settings page; when the inherited XmlParserRulesOptionsPage
 * asks for settings, the override creates an AuthoritParserSettings and populates it from the
 * settings bundle keyed by the current file-type configuration id.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;

namespace Garletor.FileTypeSupport.Filters.Xml.Authorit.WinUI
{
    [FileTypeSettingsPage(Id = "AuthorIt_ParserRulesSettings",
        Name = "ParserRulesSettings_Name",
        Description = "ParserRulesSettings_Description",
        HelpTopic = "Generic_XML_Parser_Rules_Settings")]
    public class AuthoritParserRulesOptionsPage : XmlParserRulesOptionsPage
    {
        protected override XmlParserSettings CreateAndInitializeSettings()
        {
            AuthoritParserSettings xmlParserSettings = new AuthoritParserSettings();

            // if there are existing settings in the bundle, populate the new settings from it
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                xmlParserSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            // Comes back as XmlParserSettings; if the bundle or configuration id is null, nothing
            // is read and the constructor values remain.
            return xmlParserSettings;
        }
    }
}
