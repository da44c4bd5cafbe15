/*
 * Supplies the DITA 1.1 parser rules settings page. The attribute registers it under the Dita11
 * Id, which keeps it apart from the 1.2 page that shares its Name and HelpTopic. The override
 * hands the inherited page a DITA parser settings object, filled from the settings bundle when one
 * exists.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Dita.WinUI.Dita11
{
    using Garletor.FileTypeSupport.Filters.Xml.Dita.Dita11;
    using Garletor.FileTypeSupport.Framework.Core.Settings;
    using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
    using Garletor.FileTypeSupport.Native.Xml.WinUI;

    [FileTypeSettingsPage(
        Id = "Dita11_ParserRulesSettings",
        Name = "ParserRulesSettings_Name",
        Description = "ParserRulesSettings_Description",
        HelpTopic = "Generic_XML_Parser_Rules_Settings" )]
    public class DitaParserRulesOptionsPage : XmlParserRulesOptionsPage
    {
        #region base class overrides
        protected override XmlParserSettings CreateAndInitializeSettings()
        {
            DitaParserSettings settings = new DitaParserSettings();

            // A null bundle or configuration id skips population, so the result keeps its
            // constructor values.
            if (base.SettingsBundle != null && base.FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(
                    base.SettingsBundle,
                    base.FileTypeConfigurationId );
            }

            return settings;
        }
        #endregion
    }
}
