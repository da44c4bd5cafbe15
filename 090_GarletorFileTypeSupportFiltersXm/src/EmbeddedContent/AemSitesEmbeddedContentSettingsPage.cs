/*
 * Registers the AemSites embedded content page and supplies the objects its
 * EmbeddedContentSettingsPage base uses: embedded content settings loaded from the bundle when
 * possible, AemSites parser settings and default regex processor settings.
 */
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using System.Diagnostics.CodeAnalysis;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.EmbeddedContent;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites.WinUI.EmbeddedContent
{
	[FileTypeSettingsPage(
		Id = "AemSites_EmbeddedContentProcessorSettings",
		Name = "AemSites_EmbeddedContentProcessor_Name",
		Description = "AemSites_EmbeddedContentProcessor_Description",
		HelpTopic = "Json_EmbeddedContent")]
	public class AemSitesEmbeddedContentSettingsPage: EmbeddedContentSettingsPage
	{
		protected override EmbeddedContentProcessingSettings CreateAndInitializeSettings()
		{
			AemSitesEmbeddedContentSettings takeSettings = new AemSitesEmbeddedContentSettings();

			// Loading needs both the bundle and the configuration id; otherwise the new object
			// keeps its constructed values.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				takeSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}

			return takeSettings;
		}

		/// <summary>
		/// Unlike the page's own settings, this object is not populated from the bundle.
		/// </summary>
		protected override XmlParserSettings IntitializeParserSettings()
		{
			return new AemSitesParserSettings();
		}

		protected override EmbeddedContentRegexSettings InitializeRegexProcessorSettings()
		{
			return new EmbeddedContentRegexSettings();
		}
	}
}
