using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt
{
    /// <summary>
    /// The XML parser with the Author-it parser rules and embedded content settings.
    /// </summary>
    public class AuthorItParser : XmlParser
    {
        public AuthorItParser(IComponentContext componentContext)
            : base(componentContext)
        {
        }

        protected override XmlParserSettings InstantiateParserSettings() => new AuthorItParserSettings();

        protected override EmbeddedContentProcessingSettings InitializeEmbeddedContentSettings() => new AuthorItEmbeddedContentSettings();
    }
}
