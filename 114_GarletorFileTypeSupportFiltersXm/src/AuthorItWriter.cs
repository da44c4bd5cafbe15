using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt
{
    /// <summary>
    /// The XML writer with the parser rules <see cref="AuthorItParser"/> read the file with.
    /// </summary>
    public class AuthorItWriter : GenericXmlWriter
    {
        public AuthorItWriter(IComponentContext componentContext)
            : base(componentContext)
        {
        }

        protected override XmlParserSettings InitializeParserSettings() => new AuthorItParserSettings();
    }
}
