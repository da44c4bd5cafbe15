using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.Parser;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI.Parser
{
    /* 
     * This class defines the settings page using UI attributes.
     */
    [FileTypeSettingsPage(Id = "TorbeTra_2_ParserSettings",
        Name = "TorbeTra_2_ParserSettings_Name",
        Description = "TorbeTra_2_ParserSettings_Description",
        HelpTopic = "Generic_XML_Parser_Rules_Settings")]
    public class TorbeTraParserRulesPage : ParserRulesPage
    {        
        /// <summary>
        /// Returns TorbeTra parser settings so the shared parser rules page edits TorbeTra rules rather
        /// than generic XML ones.
        /// </summary>
        protected override XmlParserSettings CreateAndInitializeSettings()
        {
            TorbeTraParserSettings settings = new TorbeTraParserSettings();

            // update if we have associated settings
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            return settings;
        }

        /// <summary>
        /// Namespace settings are created empty here, never populated from the bundle, unlike the
        /// parser settings above.
        /// </summary>
        protected override XmlNamespaceSettings InitializeNamespaceSettings()
        {
            return new TorbeTraNamespaceSettings();
        }
    }
}
