/*
 * Builds one default instance of every settings object the HTML filter uses (entity, whitespace,
 * writer, preview, parser and embedded content) and exposes each as a settable property, so
 * callers can swap any of them later. The parser and embedded content settings are the only ones
 * that take the file type id.
 */
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Html.Settings.Entity;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;
using Garletor.FileTypeSupport.Filters.Html.Settings.Preview;
using Garletor.FileTypeSupport.Filters.Html.Settings.Whitespace;
using Garletor.FileTypeSupport.Filters.Html.Settings.Writer;

namespace Garletor.FileTypeSupport.Filters.Html.Infrastructure.Context
{
    class SettingsContext
    {
        public DefaultReaderXmlEntitySettings DefaultReaderXmlEntitySettings { get; set; }
        public EntitySettings HtmlEntitySettings { get; set; }
        public WhitespaceHandlingSettings HtmlWhitespaceSettings { get; set; }
        public DefaultWriterXmlEntitySettings DefaultWriterXmlEntitySettings { get; set; }
        public WriterSettings WriterSettings { get; set; }
        public PreviewSettings PreviewSettings { get; set; }
        public HtmlParserSettings HtmlParserSettings { get; set; }
        public EmbeddedContentSettings EmbeddedContentSettings { get; set; }


        public SettingsContext(string fileTypeId)
        {
            DefaultReaderXmlEntitySettings = new DefaultReaderXmlEntitySettings();
            // The property is typed EntitySettings but holds an HtmlEntitySettings, which must
            // therefore be assignable to EntitySettings.
            HtmlEntitySettings = new HtmlEntitySettings();
            HtmlWhitespaceSettings = new WhitespaceHandlingSettings();
            DefaultWriterXmlEntitySettings = new DefaultWriterXmlEntitySettings();
            WriterSettings = new WriterSettings();
            PreviewSettings = new PreviewSettings();
            HtmlParserSettings = new HtmlParserSettings { FileTypeDefinitionId = fileTypeId };
            EmbeddedContentSettings = new EmbeddedContentSettings(fileTypeId);
            // Runs after the object initializer has already set FileTypeDefinitionId.
            HtmlParserSettings.ResetToDefaults();
        }
    }
}
