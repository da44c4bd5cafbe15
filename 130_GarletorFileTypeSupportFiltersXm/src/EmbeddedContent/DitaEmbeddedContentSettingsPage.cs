/*
 * Registers the DITA embedded content page, whose only change to the base XML page is to
 * initialize it with DitaParserSettings rather than another XmlParserSettings type.
 */
using Garletor.FileTypeSupport.Filters.Xml.Dita.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.WinUI.EmbeddedContent
{ 
    [FileTypeSettingsPage(Id = "Dita_2_EmbedddedContentProcessor",
		Name=nameof(PluginResources.Dita_2_EmbedddedContentProcessor_Name),
		Description = nameof(PluginResources.Dita_2_EmbedddedContentProcessor_Description),
		HelpTopic = "Json_EmbeddedContent")]
    public class DitaEmbeddedContentSettingsPage : Filters.Xml.WinUI.EmbeddedContent.EmbeddedContentSettingsPage
    {
        /// <summary>
        /// Returns fresh settings on each call, without reading any settings bundle.
        /// </summary>
        protected override XmlParserSettings IntitializeParserSettings()
        {
            return new DitaParserSettings();
        }
    }
}
