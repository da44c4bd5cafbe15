/*
 * Registers the AemSites parser rules page and creates the AemSitesParserSettings object that its
 * ParserRulesPage base works with.
 */
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.Parser;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites.WinUI.Parser
{
	[FileTypeSettingsPage(
		Id = "AemSites_ParserSettings",
		Name = "AemSites_ParserSettings_Name",
		Description = "AemSites_ParserSettings_Description",
		HelpTopic = "Generic_XML_Parser_Rules_Settings")]
	public class AemSitesParserRulesPage: ParserRulesPage
	{
		protected override XmlParserSettings CreateAndInitializeSettings()
		{
			AemSitesParserSettings takeSettings = new AemSitesParserSettings();

			// Stored parser rules are loaded only when the bundle and the configuration id are
			// both non-null; otherwise the new settings are returned as constructed.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				takeSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}

			return takeSettings;
		}
	}
}
