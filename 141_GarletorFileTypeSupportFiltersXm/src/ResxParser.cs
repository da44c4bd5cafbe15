/*
 * Parses RESX files with the generic XML parser, changing only which parser settings type it
 * instantiates.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Xml.Resx.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Resx
{
	public class ResxParser : XmlParser
	{
        public ResxParser(IComponentContext componentContext) : base(componentContext)
        {
        }

        protected override XmlParserSettings InstantiateParserSettings()
        {
            return new ResxParserSettings();
        }
    }
}
