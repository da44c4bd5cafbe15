/*
 * Gives the base embedded-content page its AuthorIt settings: processing settings loaded from the
 * settings bundle when possible, plus new AuthorIt parser and regex processor settings that this
 * class returns without reading the bundle.
 */
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.WinUI.EmbeddedContent
{
	[FileTypeSettingsPage(Id = "AuthorIt_2_EmbedddedContentProcessorSettings",
		Name = "AuthorIt_2_EmbedddedContentProcessor_Name",
		Description = "AuthorIt_2_EmbedddedContentProcessor_Description",
		HelpTopic = "Json_EmbeddedContent")]
	public class AuthorItEmbeddedContentSettingsPage : Xml.WinUI.EmbeddedContent.EmbeddedContentSettingsPage
	{
		protected override Xml.Settings.EmbeddedContentProcessingSettings CreateAndInitializeSettings()
		{
			var settings = new AuthorIt.Settings.AuthorItEmbeddedContentSettings();

			// Both the bundle and the configuration id are needed to look up stored values; if
			// either is null, the processing settings stay as constructed.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			return settings;
		}

		/// <summary>
		/// Unlike the processing settings above, this instance is returned without being populated
		/// from the bundle.
		/// </summary>
		protected override Xml.Settings.XmlParserSettings IntitializeParserSettings()
		{
			return new AuthorIt.Settings.AuthorItParserSettings();
		}

		/// <summary>
		/// Also returned new on each call, with no bundle lookup.
		/// </summary>
		protected override EmbeddedContentRegexSettings InitializeRegexProcessorSettings()
		{
			return new AuthorIt.Settings.AuthorItRegexProcessorSettings();
		}
	}
}
