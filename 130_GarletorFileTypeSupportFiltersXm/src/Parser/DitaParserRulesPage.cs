/*
 * Registers the DITA parser rules page and gives the base parser rules page a DitaParserSettings
 * object to edit, populated from the settings bundle for the current file type configuration when
 * both are set.
 */
using Garletor.FileTypeSupport.Filters.Xml.Dita.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.Parser;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.WinUI.Parser
{
    [FileTypeSettingsPage(Id = "Dita_2_ParserSettings",
        Name = nameof(PluginResources.Dita_2_ParserSettings_Name),
        Description = nameof(PluginResources.Dita_2_ParserSettings_Description),
        HelpTopic = "Generic_XML_Parser_Rules_Settings")]
    public class DitaParserRulesPage : Garletor.FileTypeSupport.Filters.Xml.WinUI.Parser.ParserRulesPage
    {
        protected override XmlParserSettings CreateAndInitializeSettings()
        {
            DitaParserSettings settings = new DitaParserSettings();
            // A null bundle or configuration id leaves the settings as constructed.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }

    }
}
