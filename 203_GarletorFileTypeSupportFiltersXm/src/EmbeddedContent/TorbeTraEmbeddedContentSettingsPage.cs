using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.EmbeddedContent;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI.EmbeddedContent
{
    /// <summary>
    /// Id, Name and Description keep the "Embeddded" spelling; they must match the resource keys
    /// exactly.
    /// </summary>
    [FileTypeSettingsPage(Id = "TorbeTra_2_EmbedddedContentProcessor",
        Name = "TorbeTra_2_EmbedddedContentProcessor_Name",
        Description = "TorbeTra_2_EmbedddedContentProcessor_Description",
        HelpTopic = "Json_EmbeddedContent")]
    class TorbeTraEmbeddedContentSettingsPage : EmbeddedContentSettingsPage
    {
        /// <summary>
        /// Gives the shared embedded content page TorbeTra parser settings; this override populates
        /// nothing from the bundle itself.
        /// </summary>
        protected override XmlParserSettings IntitializeParserSettings()
        {
            return new TorbeTraParserSettings();
        }
    }
}
