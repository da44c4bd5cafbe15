/*
 * Adapts the XML parser to DocBook and passes the Autofac context unchanged to the base parser.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.DocBook
{
    public class DocBookParser : XmlParser
    {
        public DocBookParser(IComponentContext componentContext)
            : base(componentContext)
        {
        }

        /// <summary>
        /// DocBook parser settings fill their defaults from the embedded DocBook settings bundle on
        /// reset.
        /// </summary>
        protected override XmlParserSettings InstantiateParserSettings()
        {
            return new DocBookParserSettings();
        }
    }
}
