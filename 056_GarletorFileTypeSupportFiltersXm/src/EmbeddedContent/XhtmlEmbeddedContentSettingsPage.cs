/*
 * Reuses the shared embedded content settings page for XHTML, supplying only the parser settings
 * type it works with.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.EmbeddedContent;

namespace Garletor.FileTypeSupport.Filters.Xml.Xhtml.WinUI.EmbeddedContent
{
	[FileTypeSettingsPage
		(
			Id = "Xhtml_2_EmbedddedContentProcessor",
			Name = "Xhtml_2_EmbedddedContentProcessor_Name",
			Description = "Xhtml_2_EmbedddedContentProcessor_Name",
			HelpTopic = "Json_EmbeddedContent"
		)]
	public class XhtmlEmbeddedContentSettingsPage : EmbeddedContentSettingsPage
	{
		/// <summary>
		/// Hands back a fresh XHTML parser settings object; no bundle values are loaded in this
		/// method.
		/// </summary>
		protected override Xml.Settings.XmlParserSettings IntitializeParserSettings()
		{
			return new XhtmlParserSettings();
		}
	}
}
