/*
 * Supplies the shared parser rules page with XHTML parser settings, populated from the bundle when
 * possible, and with XHTML namespace settings.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.Parser;

namespace Garletor.FileTypeSupport.Filters.Xml.Xhtml.WinUI.Parser
{
	[FileTypeSettingsPage
		(
			Id = "Xhtml_2_ParserSettings",
			Name = "Xhtml_2_ParserSettings_Name",
			Description = "Xhtml_2_ParserSettings_Description",
			HelpTopic = "Generic_XML_Parser_Rules_Settings"
		)]
	public class XhtmlParserRulesPage : ParserRulesPage
	{
		protected override XmlParserSettings CreateAndInitializeSettings()
		{
			var settings = new XhtmlParserSettings();

			// Loading happens only when both the bundle and the configuration id exist; otherwise
			// the defaults stand.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId); ;
			}

			return settings;
		}

		/// <summary>
		/// Namespace settings are created fresh, without loading anything from the bundle in this
		/// method.
		/// </summary>
		protected override XmlNamespaceSettings InitializeNamespaceSettings()
		{
			return new XhtmlNamespaceSettings();
		}
	}
}
