/*
 * Adapts the generic XML writer to DocBook and passes the Autofac context unchanged to the base
 * writer.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.DocBook
{
    public class DocBookWriter : GenericXmlWriter
    {
        public DocBookWriter(IComponentContext componentContext) : base(componentContext)
        {
        }

        /// <summary>
        /// Matches DocBookParser.InstantiateParserSettings, so the writer and the parser use the
        /// same settings type.
        /// </summary>
        protected override XmlParserSettings InitializeParserSettings()
        {
            return new DocBookParserSettings();
        }
    }
}
