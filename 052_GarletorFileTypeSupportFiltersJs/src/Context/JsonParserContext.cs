/*
 * Bundles the parser, writer and embedded-content settings used while parsing. Each settings
 * object is created with its defaults when the context is constructed, and only code inside this
 * class can replace one.
 */
using Garletor.FileTypeSupport.Filters.Json.Infrastructure;
using Garletor.FileTypeSupport.Filters.Json.Settings;

namespace Garletor.FileTypeSupport.Filters.Json.Context
{
    internal class JsonParserContext
    {
        public ParserSettings ParserSettings { get; private set; }
        public WriterSettings WriterSettings { get; private set; }
        public EmbeddedContentSettings EmbeddedContentSettings { get; private set; }

        public JsonParserContext()
        {
            ParserSettings = new ParserSettings();
            WriterSettings = new WriterSettings();
            EmbeddedContentSettings = new EmbeddedContentSettings();
        }
    }
}
