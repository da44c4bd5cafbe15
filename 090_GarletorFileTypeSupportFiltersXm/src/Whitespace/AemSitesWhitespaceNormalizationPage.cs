/*
 * Registers the AemSites whitespace normalization page and creates the AemSitesWhitespaceSettings
 * object returned to its WhitespaceNormalizationPage base.
 */
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.WhitespaceNormalization;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites.WinUI.Whitespace
{
	[FileTypeSettingsPage(
		Id = "AemSites_WhitespaceNormalization",
		Name = "AemSites_WhitespaceNormalization_Name",
		Description = "AemSites_WhitespaceNormalization_Description",
		HelpTopic = "XML_Whitespace_handling")]
	public class AemSitesWhitespaceNormalizationPage: WhitespaceNormalizationPage
	{
		protected override XmlWhitespaceHandlingSettings CreateAndInitializeSettings()
		{
			AemSitesWhitespaceSettings takeSettings = new AemSitesWhitespaceSettings();

			// Only the bundle is checked here, so FileTypeConfigurationId is passed on as it is,
			// even when null; with no bundle the new settings are returned as constructed.
			if (SettingsBundle != null)
			{
				takeSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}

			return takeSettings;
		}
	}
}
