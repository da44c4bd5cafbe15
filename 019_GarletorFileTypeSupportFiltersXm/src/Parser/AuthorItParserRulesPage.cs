/*
 * Gives the base parser rules page AuthorIt parser settings, loaded from the settings bundle when
 * possible, and AuthorIt namespace settings created new.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.WinUI.Parser
{
	[FileTypeSettingsPage(
	Id = "AuthorIt_2_ParserSettings",
	Name = "AuthorIt_2_ParserSettings_Name",
	Description = "AuthorIt_2_ParserSettings_Description",
	HelpTopic = "Generic_XML_Parser_Rules_Settings")]
	public class AuthorItParserRulesPage : Xml.WinUI.Parser.ParserRulesPage
	{
		protected override Xml.Settings.XmlParserSettings CreateAndInitializeSettings()
		{
			var parserSettings = new AuthorIt.Settings.AuthorItParserSettings();
			// Population is skipped when the bundle or configuration id is null, so the parser
			// settings are then returned as constructed.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				parserSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}

			return parserSettings;
		}

		/// <summary>
		/// Returned new on each call with no bundle lookup, unlike the parser settings above.
		/// </summary>
		protected override Xml.Settings.XmlNamespaceSettings InitializeNamespaceSettings()
		{
			return new AuthorIt.Settings.AuthorItNamespaceSettings();
		}
	}
}
